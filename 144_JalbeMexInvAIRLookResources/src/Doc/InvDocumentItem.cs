/*
 * Wraps a file path as a document item for the base DocumentItem list. The path constructor splits
 * off a trailing '<...>' suffix, shows the file name plus that suffix as text, and takes shell
 * icons for the cleared path. Previews are fetched on demand from one static preview handler
 * shared by every item. That handler must be set before any item can show a preview; while it is
 * null the preview is null.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Markup;

using JalbeMex.InvAIRLookResources.Util;

namespace JalbeMex.InvAIRLookResources.Doc
{
    public class InvDocumentItem : Autodesk.Windows.DocumentItem
    {
        public InvDocumentItem()
        {
            // Disable the default MouseEnter handler in the base DocumentItem class.
            this.CommandHandler = new DocumentItemCommand();
            // Zero turns off the base class's tooltip attributes; the parameterless constructor
            // leaves FullName and Text for a derived class to fill.
            this.DocumentItemToolTipAttributes = 0;
        }

        public InvDocumentItem(string path, bool bExtension)
        {
            // Disable the default MouseEnter handler in the base DocumentItem class.
            this.CommandHandler = new DocumentItemCommand();
            this.DocumentItemToolTipAttributes = 0;

            m_LODName = "";
            // Example: 'C:\p\part.ipt <Lod1>' gives clearedPath 'C:\p\part.ipt' and m_LODName
            // '<Lod1>', and with bExtension false Text becomes 'part<Lod1>'; FullName and both
            // icons use only the cleared path.
            string clearedPath = RemoveLODName(path, out m_LODName);
            this.FullName = clearedPath;
            this.Text = bExtension ? InvUtil.GetFileName(clearedPath) : InvUtil.GetFileNameWithoutExtension(clearedPath);
            this.Text += m_LODName;
            this.Image = InvUtil.GetFileIcon(clearedPath, false);
            this.LargeImage = InvUtil.GetFileIcon(clearedPath, true);
            this.PreviewImage = null;
        }

        #region StaticVariables
        protected static IInvPreview mInvPreviewHandler = null;

        public static IInvPreview InvPreviewHandler
        {
            set { mInvPreviewHandler = value; }
            get
            {
                return mInvPreviewHandler;
            }
        }
        #endregion

        #region PreviewImage
        protected const int PREVIEW_CX = 180;
        protected const int PREVIEW_CY = 180;

        public override ImageSource PreviewImageOverride
        {
            get
            {
                if (mInvPreviewHandler == null)
                {
                    return null;
                }

                // Fetch the preview from the Inventor Application.
                IntPtr pHBitmap = IntPtr.Zero;
                // The bitmap is converted before ReleaseFilePreview hands the handle back, since
                // the handle belongs to the handler; a zero handle means no preview and nothing is
                // released.
                pHBitmap = mInvPreviewHandler.GetFilePreview(PREVIEW_CX,PREVIEW_CY, FullName);
                if (pHBitmap != IntPtr.Zero)
                {
                    BitmapSource previewImage = InvUtil.GetBitmapSourceFromHBitmap(pHBitmap);

                    // Release the HBITMAP owned by the Inventor Application.
                    mInvPreviewHandler.ReleaseFilePreview(pHBitmap);

                    return previewImage;
                }
                return null;
            }
        }
        #endregion

        #region RemoveLOD
        private string m_LODName = "";
        // The m_Text and m_FullName members are LOD cleared
        protected string RemoveLODName(string filePath, out string LOD)
        {
            // Check if LOD name is included
            LOD = "";
            // Only the last '<' starts the suffix; spaces before it are trimmed from the returned
            // path, and a path with no '<' is returned unchanged with LOD left empty.
            int lodNameStartIndex = filePath.LastIndexOf('<');
            if (lodNameStartIndex != -1)
            {
                LOD = filePath.Substring(lodNameStartIndex);
                string clearedPath = filePath.Substring(0, lodNameStartIndex);
                clearedPath = clearedPath.Trim();
                return clearedPath;
            }
            else
            {
                return filePath;
            }
        }

        public string LODName
        {
            get { return m_LODName; }
        }
        #endregion
        }
}
