using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Doc;

namespace JalbeMex.InvAIRLookContent.Doc
{
    /// <summary>
    /// Keeps the list of open document windows for the document tabs and the application menu, and
    /// joins the document items to the host: their clicks and their previews go through the doc tab
    /// handler the host sets.
    /// </summary>
    internal class DocWindowsManager
    {
        private static DocWindowsManager sInstance = new DocWindowsManager();

        private DocWindows mDocWindows = new DocWindows();
        private DocumentItemCommandTarget mCommandTarget = new DocumentItemCommandTarget();
        private InvPreviewImpl mPreview = new InvPreviewImpl();

        private DocWindowsManager()
        {
            DocumentItemCommand.CommandTarget = mCommandTarget;
            InvDocumentItem.InvPreviewHandler = mPreview;
        }

        public static DocWindowsManager Instance
        {
            get { return sInstance; }
        }

        public IDocTabMessages DocTabMessageHandler
        {
            get { return mCommandTarget.DocTabMessageHandler; }
            set
            {
                mCommandTarget.DocTabMessageHandler = value;
                mPreview.DocTabMessageHandler = value;
            }
        }

        public IDocTabBar DocTabInterface
        {
            get { return mDocWindows; }
        }

        public IInvOpenWindowsSupplier InvOpenWindowsSupplierInterface
        {
            get { return mDocWindows; }
        }
    }
}
