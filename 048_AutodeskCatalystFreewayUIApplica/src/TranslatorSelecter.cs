/*
 * Picks the translator for a file path and prepares that translator's open options. The recognizer
 * is created once, in the constructor, with a fixed capability value. GetTranslatorOpenOptions
 * calls GetTranslator, so both paths run Recognize before the lookup.
 */
namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.UI.Controls.Utility;

    public class TranslatorSelecter
    {
        private Application mApplication;

        private TranslatorFileRecognizer mTranslatorFileRecognizer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application"></param>
        public TranslatorSelecter(Application application)
        {
            mApplication = application;
            mTranslatorFileRecognizer = new TranslatorFileRecognizer((TranslatorCapabilities)273);
        }

        public Translator GetTranslator(string fileName)
        {
            if (null == mTranslatorFileRecognizer)
            {
                return null;
            }
            // Recognize runs again on every lookup, so each call repeats the recognition step.
            mTranslatorFileRecognizer.Recognize();
            return mTranslatorFileRecognizer.GetTranslator(fileName);
        }

        /// <summary>
        /// Returns null when no translator matches the path. Otherwise it returns options that the
        /// translator created and then filled through ReadOpenOptions, with FileName set to the
        /// given path.
        /// </summary>
        public TranslatorOpenOptions GetTranslatorOpenOptions(string fileName)
        {
            TranslatorOpenOptions openOption = null;
            Translator translator = GetTranslator(fileName);
            if (null != translator)
            {
                openOption = translator.CreateOpenOptions();
                translator.ReadOpenOptions(openOption);
            }
            if (null != openOption)
            {
                openOption.FileName = fileName;
            }
            return openOption;
        }
    }   
}
