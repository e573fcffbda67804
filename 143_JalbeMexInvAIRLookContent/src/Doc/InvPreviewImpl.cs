/*
 * Supplies preview bitmaps as native handles. File previews come from the ribbon message handler
 * in ContentUtil, and document-window previews come from an assigned doc-tab handler. Each Get has
 * a matching Release that goes to the same handler. Every method returns IntPtr.Zero or does
 * nothing when its handler is null.
 */
using System;
using JalbeMex.InvAIRLookResources.Doc;

namespace JalbeMex.InvAIRLookContent.Doc
{
    internal class InvPreviewImpl : IInvPreview
    {
        IDocTabMessages mDocTabMessageHandler;

        IRibbonMessages RibbonMessageHandler
        {
            get
            {
                return ContentUtil.RibbonMessageHandler;
            }
        }

        #region IInvPreview Members

        public IntPtr GetFilePreview(int cx, int cy, string filePath)
        {
            if (RibbonMessageHandler != null)
                return RibbonMessageHandler.GetFilePreview(cx, cy, filePath);
            return IntPtr.Zero;
        }

        public void ReleaseFilePreview(IntPtr hPreview)
        {
            if (RibbonMessageHandler != null)
                RibbonMessageHandler.ReleaseFilePreview(hPreview);
        }

        public IDocTabMessages DocTabMessageHandler
        {
            get
            {
                return mDocTabMessageHandler;
            }

            set
            {
                mDocTabMessageHandler = value;
            }
        }        

        public IntPtr GetDocPreview(int cx, int cy, IntPtr nViewWindowId)
        {
            if (mDocTabMessageHandler != null)
            {
                IntPtr hBitmap = IntPtr.Zero;
                IntPtr hPalette = IntPtr.Zero;
                // The palette handle that comes back with the bitmap is dropped and only the
                // bitmap is returned; a false result from the handler gives IntPtr.Zero.
                if (mDocTabMessageHandler.OnGetDocThumbnailPreview(nViewWindowId, cx, cy, out hBitmap, out hPalette))
                    return hBitmap;
            }

            return IntPtr.Zero;
        }

        public void ReleaseDocPreview(IntPtr hPreview)
        {
            // IntPtr.Zero is passed where the palette handle goes.
            if (mDocTabMessageHandler != null)
                mDocTabMessageHandler.OnReleaseThumbnailPreview(hPreview, IntPtr.Zero);
        }

        #endregion
    }
}
