// Stand-in for the modelling framework: the interaction a running command holds in a document
// (the active tool); it says when it has what it needs.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Interactor
    {
        public Interactor(Command command)
        {
            Command = command;
        }

        /// <summary>The command that runs this interaction.</summary>
        public Command Command { get; private set; }

        /// <summary>Whether the interaction has its input and can be finished.</summary>
        public bool IsReady { get; set; }

        /// <summary>Why an interaction ends.</summary>
        public enum ReasonsForEnding
        {
            Commited,
            Applied,
            Cancelled,
        }

        /// <summary>Starts the interaction.</summary>
        public void Begin()
        {
            OnBegin();
        }

        /// <summary>Ends the interaction with its input taken.</summary>
        public void End()
        {
            End(ReasonsForEnding.Commited);
        }

        public void End(ReasonsForEnding reason)
        {
            OnEnd(reason);
        }

        public virtual void OnBegin()
        {
        }

        public virtual void OnEnd(ReasonsForEnding reason)
        {
        }
    }
}
