/*
 * Carries the data of one open window in MDIWindowInfo and shows it as a document item whose
 * preview is fetched by window handle rather than by file path. The constructor stores the info
 * and then sets text, full name and icons from it, while previews go through the static handler
 * inherited from InvDocumentItem.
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
    public struct MDIWindowInfo
    {
        public string DisplayName;
        public string FullPath;
        public IntPtr Id;

        public bool IsActive;

        public MDIWindowInfo(string displayName,
                             string fullPath,
                             IntPtr id,
                             bool isActive)
        {
            DisplayName = displayName;
            FullPath = fullPath;
            Id = id;
            IsActive = isActive;
        }
    }

    public class InvWindowItem : InvDocumentItem
    {
        public InvWindowItem(MDIWindowInfo info)
            : base()
        {
            mInfo = info;
            SetupDocumentItem();
        }

        #region WindowInfo
        /// <summary>
        /// Replaced by the constructor's argument before SetupDocumentItem reads it.
        /// </summary>
        private MDIWindowInfo mInfo = new MDIWindowInfo();
        public IntPtr WindowId
        {
            get { return mInfo.Id; }
        }
        #endregion

        #region Preview
        public override ImageSource PreviewImageOverride
        {
            get
            {
                if (InvPreviewHandler == null)
                {
                    return null;
                }

                // Fetch the preview from the Inventor Application.
                IntPtr pHBitmap = IntPtr.Zero;
                // The window id, not FullName, selects the document; the handle is converted
                // before ReleaseDocPreview returns it to the handler, and zero means no preview.
                pHBitmap = InvPreviewHandler.GetDocPreview(PREVIEW_CX, PREVIEW_CY, mInfo.Id);
                if (pHBitmap != IntPtr.Zero)
                {
                    BitmapSource previewImage = InvUtil.GetBitmapSourceFromHBitmap(pHBitmap);

                    // Release the HBITMAP owned by the Inventor Application.
                    InvPreviewHandler.ReleaseDocPreview(pHBitmap);

                    return previewImage;
                }
                return null;
            }
        }
        #endregion

        #region DocumentItemSetup
        private void SetupDocumentItem()
        {
            Text = mInfo.DisplayName;
            ShowText = true;

            // Text and FullName keep DisplayName and FullPath as given, so any '<...>' suffix
            // stays in them; only the icon lookup uses the cleared path, and an empty cleared path
            // leaves the icons unset.
            FullName = mInfo.FullPath;

            string lodName = "";
            string clearedPath = RemoveLODName(mInfo.FullPath, out lodName);
            if (!String.IsNullOrEmpty(clearedPath))
            {
                Image = InvUtil.GetFileIcon(clearedPath, false);
                LargeImage = InvUtil.GetFileIcon(clearedPath, true);
                PreviewImage = null;
            }
        }
        #endregion
    }
}
