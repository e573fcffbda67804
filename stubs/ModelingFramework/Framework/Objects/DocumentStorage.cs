// Stand-in for the modelling framework: where a document is stored (empty until it is saved to a file).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class DocumentStorage
    {
        private string mFilename = string.Empty;

        public string Filename
        {
            get { return mFilename; }
            set { mFilename = value ?? string.Empty; }
        }

        /// <summary>The translator that saves the document to its file (null: the application's own format).</summary>
        public Interfaces.Framework.ITranslatorSave TranslatorForSave { get; set; }
    }
}
