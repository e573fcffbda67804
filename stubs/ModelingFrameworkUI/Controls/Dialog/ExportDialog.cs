// Stand-in for the modelling framework's user interface layer: the export (save as) file dialog. It
// offers the application's translators' file types; on OK the chosen name goes into the export
// options. A derived dialog may adjust the file dialog before showing it and the name on OK.
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class ExportDialog
    {
        private readonly SaveFileDialog mDialog = new SaveFileDialog();

        public ExportDialog(Application application)
        {
            Application = application;
            TranslatorOptions = new TranslatorExportOptions();
            mDialog.FileOk += mDialog_FileOk;
        }

        public Application Application { get; private set; }

        /// <summary>The file dialog shown.</summary>
        public FileDialog Dialog
        {
            get { return mDialog; }
        }

        /// <summary>The export options the dialog fills.</summary>
        public TranslatorExportOptions TranslatorOptions { get; private set; }

        /// <summary>Offers the file types of the application's translators.</summary>
        protected void InitializeTranslators()
        {
            mDialog.Filter = string.Join("|", Application.Translators.Select(t => t.FileFilterDescription + "|" + t.FileFilterExtensions));
        }

        public DialogResult ShowDialog()
        {
            InitializeTranslators();
            return mDialog.ShowDialog();
        }

        /// <summary>OK: the chosen name goes into the export options.</summary>
        protected virtual void mDialog_FileOk(object sender, CancelEventArgs e)
        {
            TranslatorOptions.FileName = mDialog.FileName;
        }
    }
}
