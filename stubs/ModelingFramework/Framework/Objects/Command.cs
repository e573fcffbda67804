// Stand-in for the modelling framework: base of a plug-in command; Execute runs OnExecute with
// the given context (run in a document, with the context set before).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class Command : Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlMenuItemHandler, Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlButtonHandler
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

        /// <summary>How the command was started (a menu, a key), while it runs from there.</summary>
        public string InvocationMethod { get; set; }

        /// <summary>A suspended command is not run from the user interface.</summary>
        public bool Suspended { get; set; }

        /// <summary>Whether the command's button shows pressed.</summary>
        public bool Pressed { get; set; }

        /// <summary>Brings the command's controls up to date (the host calls it when its state changes).</summary>
        public virtual void OnUpdateUI()
        {
        }

        /// <summary>Whether the command can run now; a command says when it cannot.</summary>
        public virtual bool Enabled
        {
            get { return true; }
        }

        /// <summary>Whether the command works on the current selection (the host keeps it for the command).</summary>
        public virtual bool IsSelectionUsed()
        {
            return false;
        }

        /// <summary>Whether running the command ends the running one.</summary>
        public virtual bool IsExclusive()
        {
            return true;
        }

        /// <summary>Runs the command on the ExecuteContext set before.</summary>
        public void Execute()
        {
            OnExecute();
        }

        /// <summary>Runs the command on the given context, that run's alone: the context set before is back after it.</summary>
        public void Execute(object context)
        {
            object previous = ExecuteContext;
            ExecuteContext = context;
            OnExecute();
            ExecuteContext = previous;
        }

        /// <summary>Runs the command in the document (the active one) on the ExecuteContext its caller set.</summary>
        public void Execute(Document document)
        {
            OnExecute();
        }

        protected abstract void OnExecute();

        /// <summary>The command becomes the handler of a control (the stand-in's controls have no use to hook).</summary>
        public virtual void Advise(Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IControl control)
        {
        }

        public virtual void UnAdvise(Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IControl control)
        {
        }

        /// <summary>Whether the command suspends the running command instead of leaving it running.</summary>
        public virtual bool IsInterrupting()
        {
            return true;
        }

        /// <summary>The command's name as the user sees it (undo list, context page).</summary>
        public string UserName { get; set; }
    }
}
