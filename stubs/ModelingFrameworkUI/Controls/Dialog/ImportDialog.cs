// Stand-in for the modelling framework's user interface layer: the import (insert) file dialog. It
// offers the file types of the application's translators that can import into a document, less the
// patterns a caller skips; on OK the chosen name goes into the import options, and the translator is the
// one that handles the chosen file's type (else the default one).
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class ImportDialog
    {
        private readonly OpenFileDialog mDialog = new OpenFileDialog();
        private readonly List<string> mFiltersToSkip = new List<string>();
        private TranslatorFileRecognizer mTranslatorFileRecognizer;

        public ImportDialog(Application application)
        {
            Application = application;
            TranslatorOptions = new TranslatorImportOptions();
            mDialog.FileOk += mDialog_FileOk;
        }

        public Application Application { get; private set; }

        /// <summary>The file dialog shown.</summary>
        public FileDialog Dialog
        {
            get { return mDialog; }
        }

        /// <summary>The import options the dialog fills.</summary>
        public TranslatorImportOptions TranslatorOptions { get; private set; }

        /// <summary>What the offered translators must be able to do.</summary>
        public virtual TranslatorCapabilities TranslatorCapabilityFilter
        {
            get { return TranslatorCapabilities.CanImport; }
        }

        /// <summary>The unique identifier of the translator used when the chosen file's type names none.</summary>
        public string DefaultTranslator { get; set; }

        public string Title
        {
            get { return mDialog.Title; }
            set { mDialog.Title = value; }
        }

        /// <summary>The file to import, chosen in the dialog or set by the caller.</summary>
        public string FileName
        {
            get { return TranslatorOptions.FileName; }
            set { TranslatorOptions.FileName = value; mDialog.FileName = value; }
        }

        /// <summary>The translator that handles the file's extension, else the default one.</summary>
        public Translator Translator
        {
            get
            {
                string extension = System.IO.Path.GetExtension(FileName ?? string.Empty);
                return Application.Translators.FirstOrDefault(t => extension.Length > 0 && t.HandlesExtension(extension))
                    ?? Application.Translators.FirstOrDefault(t => t.UniqueIdentifier == DefaultTranslator);
            }
        }

        /// <summary>A file pattern (e.g. "*.dwf") not to offer.</summary>
        protected void AddFilterToSkip(string pattern)
        {
            mFiltersToSkip.Add(pattern);
        }

        /// <summary>Offers the file types of the application's translators that can do what the dialog is for, each a whole
        /// "description|patterns" entry (a description that holds its patterns, as 076's, is one).</summary>
        public void InitializeTranslators()
        {
            mTranslatorFileRecognizer = new TranslatorFileRecognizer(TranslatorCapabilityFilter);
            IEnumerable<Translator> translators = Application.Translators.Where(t => (t.Capabilities & TranslatorCapabilityFilter) != 0 && !mFiltersToSkip.Contains(t.FileFilterExtensions));
            mTranslatorFileRecognizer.FileFilter = string.Join("|", translators.Select(t => t.FileFilterEntry));
            mDialog.Filter = mTranslatorFileRecognizer.FileFilter;
        }

        public DialogResult ShowDialog()
        {
            InitializeTranslators();
            return mDialog.ShowDialog();
        }

        /// <summary>Whether the file is of the type several formats share (.prt).</summary>
        public bool IsPrtFile(string fileName)
        {
            return mTranslatorFileRecognizer.IsPrtFile(fileName);
        }

        /// <summary>The translator that recognizes the .prt file last asked about.</summary>
        public Translator GetTranslatorForPrt()
        {
            mTranslatorFileRecognizer.Recognize();
            return mTranslatorFileRecognizer.GetTranslatorForPrt();
        }

        /// <summary>OK: the chosen name goes into the import options.</summary>
        protected virtual void mDialog_FileOk(object sender, CancelEventArgs e)
        {
            TranslatorOptions.FileName = mDialog.FileName;
        }
    }
}
