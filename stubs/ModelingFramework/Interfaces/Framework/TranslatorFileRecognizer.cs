// Stand-in for the modelling framework: finds the translator for a file whose extension several
// formats share (.prt). The stand-in tells them apart by nothing but the extension: the first
// translator of the application that handles it.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorFileRecognizer
    {
        private readonly TranslatorCapabilities mCapabilities;
        private string mFileName;
        private Translator mTranslatorForPrt;

        public TranslatorFileRecognizer(TranslatorCapabilities capabilities)
        {
            mCapabilities = capabilities;
        }

        /// <summary>The file dialog filter of the translators recognized ("description|patterns|...").</summary>
        public string FileFilter { get; set; }

        public bool IsPrtFile(string fileName)
        {
            mFileName = fileName;
            return string.Equals(System.IO.Path.GetExtension(fileName), ".prt", System.StringComparison.OrdinalIgnoreCase);
        }

        public void Recognize()
        {
            Components.Framework.Objects.Application application = Components.Framework.Objects.Application.ApplicationInstance;
            mTranslatorForPrt = application == null ? null : application.Translators.GetTranslatorForFilename(mFileName);
        }

        public Translator GetTranslatorForPrt()
        {
            return mTranslatorForPrt;
        }

        /// <summary>The application's translator for the file's extension (null when none handles it).</summary>
        public Translator GetTranslator(string fileName)
        {
            Components.Framework.Objects.Application application = Components.Framework.Objects.Application.ApplicationInstance;
            return application == null ? null : application.Translators.GetTranslatorForFilename(fileName);
        }
    }
}
