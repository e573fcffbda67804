namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System.Drawing;
    using System.Windows.Forms;

    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
    using Autodesk.Catalyst.Freeway.UI.Controls.FreewayFileDialog;
    using Autodesk.Catalyst.UI.Controls.Dialog;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    public class FreewayInsertFileDialog : ImportDialog
    {
        // this needs to be static, otherwise it gets reset each time a dialog is created and is always 0
        // as OnExecute() creates a new dialog each time it is invoked.  Using -1 as a sentinel value as
        // we have some operations that look at whether the value changed to know to restore preivous settings
        private static int s_SavedFilterIndex = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application"></param>
        public FreewayInsertFileDialog(Application application)
            : base(application)
        {
            // nothing
        }

        public override TranslatorCapabilities TranslatorCapabilityFilter
        {
            get
            {
                // Only translators able both to import and to update are listed.
                return TranslatorCapabilities.CanImport | TranslatorCapabilities.CanUpdate;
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
            dialog.Multiselect = false;
            dialog.CheckFileExists = true;
            if (s_SavedFilterIndex == -1)
            {
                // set filter index to *.dwg
                int index = 0;
                // Parts alternate description and pattern, so the first part that is exactly
                // "*.dwg" sits at an even 1-based count; halving gives the 1-based filter index.
                // Example: "A|*.a|D|*.dwg" finds "*.dwg" at count 4, so the index is 2. A pattern
                // such as "*.dwg;*.dxf" is not equal and is never matched.
                string[] ss = dialog.Filter.Split('|');
                foreach (string s in ss)
                {
                    index += 1;
                    if (s.Equals("*.dwg"))
                    {
                        dialog.FilterIndex = index / 2;
                        break;
                    }
                }
            }
            else
            {
                dialog.FilterIndex = s_SavedFilterIndex;
            }

            // Show dialog
            DialogResult result = dialog.ShowDialog();

            // Save filter index
            s_SavedFilterIndex = dialog.FilterIndex;

            return result;
        }

        void OnChangePreviewBitmap(FilePreviewDialog sender, string filePath)
        {
            Bitmap bitmap = null;

            // Set the image for previewing
            if (filePath != null && filePath.EndsWith(".dwg", System.StringComparison.OrdinalIgnoreCase))
            {
                // Only dwg files get a preview; any other file clears it.
                bitmap = FIDwgUtil.GetThumbnail(filePath);
            }

            sender.ShowImage(bitmap);  // may be null, in which case it will clear the window
        }
    }
}
