// Stand-in for the modelling framework: a message queued on a window, carried out when the window
// processes its queue.
namespace Autodesk.Catalyst.Components.Framework.Messages
{
    public abstract class Message
    {
        /// <summary>Carries the message out; a message that only marks its window for an update does nothing here.</summary>
        public virtual void Execute()
        {
        }

        /// <summary>Whether this message may stay queued beside the one already queued.</summary>
        public virtual bool CanCoexist(Message existingMessage)
        {
            return true;
        }
    }
}
