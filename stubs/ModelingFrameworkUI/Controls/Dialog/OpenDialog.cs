// Stand-in for the modelling framework's user interface layer: the open file dialog. It offers the
// file types of the application's translators that can do what the dialog is for (open), less the
// patterns a caller skips; on OK the chosen name goes into the open options.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class OpenDialog
    {
        private readonly OpenFileDialog mDialog = new OpenFileDialog();
        private readonly List<string> mFiltersToSkip = new List<string>();
        private TranslatorFileRecognizer mTranslatorFileRecognizer;

        public OpenDialog(Application application)
        {
            Application = application;
            TranslatorOptions = new TranslatorOpenOptions();
            mDialog.FileOk += mDialog_FileOk;
        }

        public Application Application { get; private set; }

        /// <summary>The file dialog shown.</summary>
        public FileDialog Dialog
        {
            get { return mDialog; }
        }

        /// <summary>The open options the dialog fills.</summary>
        public TranslatorOpenOptions TranslatorOptions { get; private set; }

        /// <summary>What the offered translators must be able to do.</summary>
        public virtual TranslatorCapabilities TranslatorCapabilityFilter
        {
            get { return TranslatorCapabilities.CanOpen; }
        }

        /// <summary>The recognizer of the offered translators; its filter is the dialog's.</summary>
        public TranslatorFileRecognizer TranslatorFileRecognizer
        {
            get { return mTranslatorFileRecognizer; }
        }

        /// <summary>A file pattern (e.g. "*.dwf") not to offer.</summary>
        protected void AddFilterToSkip(string pattern)
        {
            mFiltersToSkip.Add(pattern);
        }

        /// <summary>Offers the file types of the application's translators that can do what the dialog is for, each a whole
        /// "description|patterns" entry (a description that holds its patterns, as 076's, is one).</summary>
        protected void InitializeTranslators()
        {
            mTranslatorFileRecognizer = new TranslatorFileRecognizer(TranslatorCapabilityFilter);
            IEnumerable<Translator> translators = Application.Translators.Where(t => (t.Capabilities & TranslatorCapabilityFilter) != 0 && !mFiltersToSkip.Contains(t.FileFilterExtensions));
            mTranslatorFileRecognizer.FileFilter = string.Join("|", translators.Select(t => t.FileFilterEntry));
            mDialog.Filter = mTranslatorFileRecognizer.FileFilter;
        }

        /// <summary>OK: the chosen name goes into the open options.</summary>
        protected virtual void mDialog_FileOk(object sender, CancelEventArgs e)
        {
            TranslatorOptions.FileName = mDialog.FileName;
        }
    }
}
