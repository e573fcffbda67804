// Stand-in for the modelling framework's user interface layer: the export (save as) file dialog. It
// offers the file types of the application's translators that can export, the default translator's
// first; on OK the chosen translator's own export options are made and filled from its stored settings,
// then the chosen name, the active document and the application go into them.
// A derived dialog may adjust the file dialog before showing it and the name on OK.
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
        private readonly System.Collections.Generic.List<string> mFiltersToSkip = new System.Collections.Generic.List<string>();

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

        /// <summary>The unique identifier of the translator used when the chosen file's type names none.</summary>
        public string DefaultTranslator { get; set; }

        public string Title
        {
            get { return mDialog.Title; }
            set { mDialog.Title = value; }
        }

        /// <summary>The translator that handles the chosen file's extension, else the default one.</summary>
        public Translator Translator
        {
            get
            {
                string extension = System.IO.Path.GetExtension(mDialog.FileName);
                return Application.Translators.FirstOrDefault(t => extension.Length > 0 && t.HandlesExtension(extension))
                    ?? Application.Translators.FirstOrDefault(t => t.UniqueIdentifier == DefaultTranslator);
            }
        }

        /// <summary>A file pattern (e.g. "*.ipb") not to offer.</summary>
        protected void AddFilterToSkip(string pattern)
        {
            mFiltersToSkip.Add(pattern);
        }

        /// <summary>Offers the file types of the application's translators that can export, each a whole
        /// "description|patterns" entry (a description holding its patterns is one), the default translator's
        /// first: the drawing type is followed by the others, as 048's save dialog expects ("|*.dwg|").</summary>
        protected void InitializeTranslators()
        {
            mDialog.Filter = string.Join("|", Application.Translators.Where(t => (t.Capabilities & TranslatorCapabilities.Export) != 0 && !mFiltersToSkip.Contains(t.FileFilterExtensions))
                .OrderBy(t => t.UniqueIdentifier != DefaultTranslator).Select(t => t.FileFilterEntry));
        }

        public DialogResult ShowDialog()
        {
            InitializeTranslators();
            return mDialog.ShowDialog();
        }

        /// <summary>OK: the chosen translator makes its own export options and fills them from its stored settings (as
        /// the open options are made); the chosen name, the document to export (the active one) and the application go into them.</summary>
        protected virtual void mDialog_FileOk(object sender, CancelEventArgs e)
        {
            Translator translator = Translator;
            if (translator != null)
            {
                TranslatorOptions = translator.CreateExportOptions();
                translator.ReadExportOptions(TranslatorOptions);
            }
            TranslatorOptions.FileName = mDialog.FileName;
            TranslatorOptions.Document = Application.ActiveDocument;
            TranslatorOptions.Application = Application;
        }
    }
}
