// Stand-in for the modelling framework: base of a plug-in command; Execute runs OnExecute with
// the given context.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class Command
    {
        private readonly Application mApplication;

        protected Command(Application application)
        {
            mApplication = application;
        }

        public Application Application
        {
            get { return mApplication; }
        }

        public abstract string UniqueIdentifier { get; }

        /// <summary>What the command is to act on; set before Execute(), or handed to Execute(context).</summary>
        public object ExecuteContext { get; set; }

        /// <summary>A suspended command is not run from the user interface.</summary>
        public bool Suspended { get; set; }

        /// <summary>Runs the command on the ExecuteContext set before.</summary>
        public void Execute()
        {
            OnExecute();
        }

        public void Execute(object context)
        {
            ExecuteContext = context;
            OnExecute();
        }

        protected abstract void OnExecute();
    }
}
