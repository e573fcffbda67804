/*
 * Routes document-item menu actions to host handlers. Opening a file goes through the shared
 * ribbon message handler from ContentUtil, and activating a window goes through a doc-tab handler
 * that callers assign through DocTabMessageHandler. Each action does nothing while its handler is
 * null.
 */
using JalbeMex.InvAIRLookResources.Doc;

namespace JalbeMex.InvAIRLookContent.Doc
{
    // The following items are implemented for all MDI document item contextual tab's context menus's actions:
    //
    // DocumentItemCommandTarget.OpenFile
    // DocumentItemCommandTarget.ActivateDocumentWindow
    //
    internal class DocumentItemCommandTarget : IDocumentItemCommandTarget
    {
        /// <summary>
        /// Stays null until the setter runs, so ActivateDocumentWindow does nothing before then.
        /// </summary>
        IDocTabMessages mDocTabMessageHandler;

        public DocumentItemCommandTarget()
        {
        }

        IRibbonMessages RibbonMessageHandler
        {
            get
            {
                return ContentUtil.RibbonMessageHandler;
            }
        }

        public IDocTabMessages DocTabMessageHandler
        {
            set
            {
                mDocTabMessageHandler = value;
            }

            get
            {
                return mDocTabMessageHandler;
            }
        }

        #region IDocumentItemCommandTarget Members

        public void OpenFile(InvDocumentItem fileItem)
        {
            // The LOD name is appended straight onto the full name, with no separator added here.
            if (RibbonMessageHandler != null)
                RibbonMessageHandler.OpenFile(fileItem.FullName + fileItem.LODName);
        }

        public void ActivateDocumentWindow(InvWindowItem winItem)
        {
            if (mDocTabMessageHandler != null)
                mDocTabMessageHandler.OnClick(winItem.WindowId);
        }

        #endregion
    }
}
