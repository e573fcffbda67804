// Stand-in for the modelling framework: finds the translator for a file, also for one whose extension
// several formats share (.prt), among the application's translators that declare any of the operations asked
// (048's 273 asks to open, its 1092 to import or update; see TranslatorCapabilities). The stand-in tells files
// apart by nothing but the extension: the first such translator that handles it.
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
            mTranslatorForPrt = GetTranslator(mFileName);
        }

        public Translator GetTranslatorForPrt()
        {
            return mTranslatorForPrt;
        }

        /// <summary>The application's translator with any of the asked capabilities for the file's extension (null when none handles it).</summary>
        public Translator GetTranslator(string fileName)
        {
            Components.Framework.Objects.Application application = Components.Framework.Objects.Application.ApplicationInstance;
            string extension = System.IO.Path.GetExtension(fileName);
            return application == null ? null : application.Translators.Find(t => (t.Capabilities & mCapabilities) != 0 && t.HandlesExtension(extension));
        }
    }
}
