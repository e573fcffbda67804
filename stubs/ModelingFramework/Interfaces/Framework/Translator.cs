// Stand-in for the modelling framework: a translator of the application, as the application's
// Translators hand it out; it runs the plug-in's translator (and raises the file translation of an open).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class Translator
    {
        private readonly ITranslator mTranslator;

        public Translator(ITranslator translator)
        {
            mTranslator = translator;
        }

        public string UniqueIdentifier
        {
            get { return mTranslator.UniqueIdentifier; }
        }

        /// <summary>Whether the translator handles files with this extension (".sat").</summary>
        public bool HandlesExtension(string extension)
        {
            foreach (string pattern in (mTranslator.FileFilterExtensions ?? string.Empty).Split(';'))
                if (string.Equals(System.IO.Path.GetExtension(pattern.Trim()), extension, System.StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        public TranslatorOpenOptions CreateOpenOptions()
        {
            return mTranslator.TranslatorForOpen.CreateOpenOptions();
        }

        /// <summary>Opens the file; the application's listeners hear of the translation before, and after with its
        /// documents; the documents it made bear the file's name.</summary>
        public TranslatorOpenResults Open(TranslatorOpenOptions options)
        {
            Components.Framework.Objects.Application application = Components.Framework.Objects.Application.ApplicationInstance;
            TranslatorOptions open = new TranslatorOptions { Operation = TranslatorOperation.Open };
            if (application != null)
                application.EventManager.DocumentEvents.FireFileTranslation(new Components.Framework.Events.DocumentTranslationContext(application) { Timing = Events.EventContextTiming.Before, Options = open });
            int before = application == null ? 0 : application.Documents.Count;
            TranslatorOpenResults results = mTranslator.TranslatorForOpen.Open(options);
            // the documents the open made are named from the file (those the translator names itself keep their names)
            if (application != null)
                for (int i = before; i < application.Documents.Count; i++)
                    if (string.IsNullOrEmpty(application.Documents[i].DisplayName))
                        application.Documents[i].SetDisplayNameFromFileName(options.FileName);
            if (application != null)
                application.EventManager.DocumentEvents.FireFileTranslation(new Components.Framework.Events.DocumentTranslationContext(application) { Timing = Events.EventContextTiming.After, Options = open, Documents = new System.Collections.Generic.List<object>(results.Documents) });
            return results;
        }

        public TranslatorExportOptions CreateExportOptions()
        {
            return mTranslator.TranslatorForExport.CreateExportOptions();
        }

        public TranslatorExportResults Export(TranslatorExportOptions options)
        {
            return mTranslator.TranslatorForExport.Export(options);
        }

        /// <summary>Fills the options with the settings the translator keeps.</summary>
        public void ReadExportOptions(TranslatorExportOptions options)
        {
            mTranslator.TranslatorForExport.ReadExportOptions(options);
        }

        public TranslatorImportOptions CreateImportOptions()
        {
            return mTranslator.TranslatorForImport.CreateImportOptions();
        }

        /// <summary>Fills the options with the settings the translator keeps.</summary>
        public void ReadImportOptions(TranslatorImportOptions options)
        {
            mTranslator.TranslatorForImport.ReadImportOptions(options);
        }

        public void ReadOpenOptions(TranslatorOpenOptions options)
        {
            mTranslator.TranslatorForOpen.ReadOpenOptions(options);
        }

        /// <summary>The extensions it handles, without the dot ("sat", "sab").</summary>
        public string[] SupportedExtensions
        {
            get
            {
                System.Collections.Generic.List<string> extensions = new System.Collections.Generic.List<string>();
                foreach (string pattern in (mTranslator.FileFilterExtensions ?? string.Empty).Split(';'))
                    if (System.IO.Path.GetExtension(pattern.Trim()).Length > 1)
                        extensions.Add(System.IO.Path.GetExtension(pattern.Trim()).Substring(1));
                return extensions.ToArray();
            }
        }

        /// <summary>The file type's description in file dialogs.</summary>
        public TranslatorCapabilities Capabilities
        {
            get { return mTranslator.Capabilities; }
        }

        public string FileFilterDescription
        {
            get { return mTranslator.FileFilterDescription; }
        }

        /// <summary>The file type's patterns ("*.sat;*.sab").</summary>
        public string FileFilterExtensions
        {
            get { return mTranslator.FileFilterExtensions; }
        }

        /// <summary>The file type's whole "description|patterns" entry of a file dialog's filter (a description that
        /// holds its patterns, as 076's, is one).</summary>
        public string FileFilterEntry
        {
            get { return FileFilterDescription.Contains("|") ? FileFilterDescription : FileFilterDescription + "|" + FileFilterExtensions; }
        }

        public TranslatorImportResults Import(TranslatorImportOptions options)
        {
            return mTranslator.TranslatorForImport.Import(options);
        }
    }
}
