// Stand-in for the modelling framework: its own Cut and Copy commands (the ribbon's Cut and Copy): the framework
// asks its listeners whether the active document's selection may be cut (copied), and once one permits it,
// raises the clipboard cut (copy) event, whose listener does the work.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ClipboardEditCommand : Command
    {
        private readonly bool mCut;

        public ClipboardEditCommand(Application application, bool cut)
            : base(application)
        {
            mCut = cut;
        }

        public override string UniqueIdentifier
        {
            get { return mCut ? Interfaces.Names.Commands.CommandCut : Interfaces.Names.Commands.CommandCopy; }
        }

        public override bool Enabled
        {
            get { return Application.ActiveDocument != null; }
        }

        protected override void OnExecute()
        {
            Document document = Application.ActiveDocument;
            if (document == null)
                return;
            Events.ApplicationEventClipboardQueryContext query = new Events.ApplicationEventClipboardQueryContext(Application, document);
            if (mCut)
                Application.ApplicationEvents.FireCutPermitted(query);
            else
                Application.ApplicationEvents.FireCopyPermitted(query);
            if (!query.IsPermitted)
                return;
            if (mCut)
                Application.ApplicationEvents.FireClipboardCut(new Events.ApplicationEventClipboardCutContext(Application, document));
            else
                Application.ApplicationEvents.FireClipboardCopy(new Events.ApplicationEventClipboardCopyContext(Application, document));
        }
    }
}
