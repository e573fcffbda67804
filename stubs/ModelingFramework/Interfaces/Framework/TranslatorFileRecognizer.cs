// Stand-in for the modelling framework: finds the translator for a file, also for one whose extension
// several formats share (.prt), among the application's translators that have every capability asked.
// It checks the operations a translator declares (open, save, import, export, update); the other bits
// (ImportModelData/ImportSceneData, and 256/1024 of the numbers 048 asks by: 273, 1092) no translator here
// declares, so they are not checked. The stand-in tells files apart by nothing but the
// extension: the first such translator that handles it.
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

        /// <summary>The application's translator with the asked capabilities for the file's extension (null when none handles it).</summary>
        public Translator GetTranslator(string fileName)
        {
            Components.Framework.Objects.Application application = Components.Framework.Objects.Application.ApplicationInstance;
            string extension = System.IO.Path.GetExtension(fileName);
            TranslatorCapabilities asked = mCapabilities & (TranslatorCapabilities.OpenSaveImportExport | TranslatorCapabilities.CanUpdate);
            return application == null ? null : application.Translators.Find(t => (t.Capabilities & asked) == asked && t.HandlesExtension(extension));
        }
    }
}
