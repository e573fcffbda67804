// Stand-in for the modeller's command layer: what a positioning state reports (the position accepted).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class PositioningEventArgs : CommandStateEventArgs
    {
        public enum EventArgs
        {
            Accept,
        }

        public PositioningEventArgs(EventArgs eventArgs)
        {
            mEventArgs = eventArgs;
        }

        public EventArgs mEventArgs;
    }
}
