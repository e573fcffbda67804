namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
    using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
    using Autodesk.Catalyst.Freeway.UI.Controls.FreewayFileDialog;
    using Autodesk.Catalyst.UI.Controls.Dialog;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    internal class FreewayOpenFileDialog : OpenDialog
    {
        // this needs to be static, otherwise it gets reset each time a dialog is created and is always 0
        // as OnExecute() creates a new dialog each time it is invoked.  Using -1 as a sentinel value as
        // we have some operations that look at whether the value changed to know to restore preivous settings
        private static int s_SavedFilterIndex = -1;

        private string m_fileFilter = "";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application"></param>
        public FreewayOpenFileDialog(Application application)
            : base(application)
        {
            // nothing
        }

        public string FileFilter
        {
            get
            {
                return m_fileFilter;
            }
        }
        public DialogResult ShowDialog()
        {
            // skip importers
            AddFilterToSkip("*.dwf");
            AddFilterToSkip("*.wrl");
            AddFilterToSkip("*.ipb");
            InitializeTranslators();

            // Setup dialog   
            OpenFileDialog dialog = Dialog as OpenFileDialog;
            // Dialog is cast with as, so a base dialog that is not an OpenFileDialog throws here.
            dialog.Multiselect = false;
            dialog.CheckFileExists = true;
            if (s_SavedFilterIndex != -1)
            {
                dialog.FilterIndex = s_SavedFilterIndex;
            }
            DialogResult result = dialog.ShowDialog();
            // The index is saved even when the dialog is cancelled.
            s_SavedFilterIndex = dialog.FilterIndex;

            // Get and set the filter used by the dialog
            string[] filters = this.TranslatorFileRecognizer.FileFilter.Split('|');
            // The filter string alternates description and pattern, and FilterIndex is 1-based, so
            // index 2 maps to element 2, the second description. Example: "A|*.a|B|*.b" with index
            // 2 gives "B".
            m_fileFilter = filters[(dialog.FilterIndex - 1) * 2];

            return result;
        }

        void OnChangePreviewBitmap(FilePreviewDialog sender, string filePath)
        {
            Bitmap bitmap = null;

            // A missing file leaves bitmap null, which clears the preview.
            if (File.Exists(filePath))
            {
                // Set the image for previewing by trying the file as AutoCAD, Inventor, an Inventor part, or Inventor assembly files
                if (filePath != null && filePath.EndsWith(".dwg", System.StringComparison.OrdinalIgnoreCase))
                {
                    bitmap = FIDwgUtil.GetThumbnail(filePath);
                }

                if (filePath != null &&
                    (filePath.EndsWith(".iam", System.StringComparison.OrdinalIgnoreCase) || filePath.EndsWith(".ipt", System.StringComparison.OrdinalIgnoreCase)))
                {
                    // Checked after the dwg test; one file matches at most one of the endings.
                    bitmap = TranslatorUtility.GetThumbnail(filePath);
                }
            }

            sender.ShowImage(bitmap);  // may be null, in which case it will clear the window
        }
    }
}
