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

        public object ExecuteContext { get; private set; }

        public void Execute()
        {
            Execute(null);
        }

        public void Execute(object context)
        {
            ExecuteContext = context;
            OnExecute();
        }

        protected abstract void OnExecute();
    }
}
