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

        public Interactor(Application application, Document document, Command command)
            : this(command)
        {
            Application = application;
            Document = document;
        }

        /// <summary>The application and document the interaction runs in (when given).</summary>
        public Application Application { get; private set; }

        public Document Document { get; private set; }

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

        public virtual void End(ReasonsForEnding reason)
        {
            OnEnd(reason);
        }

        public virtual void OnBegin()
        {
        }

        public virtual void OnEnd(ReasonsForEnding reason)
        {
        }

        /// <summary>Another interaction runs on top of this one for a while.</summary>
        public virtual void OnSuspend()
        {
        }

        /// <summary>The interaction on top ended; this one runs again.</summary>
        public virtual void OnResume()
        {
        }
    }
}
