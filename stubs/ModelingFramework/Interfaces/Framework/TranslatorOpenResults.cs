// Stand-in for the modelling framework: what a translator reports after opening a file of another format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorOpenResults
    {
        public TranslatorOpenResults()
        {
        }

        public TranslatorOpenResults(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; set; }

        private readonly System.Collections.Generic.List<IDocument> mDocuments = new System.Collections.Generic.List<IDocument>();

        /// <summary>The documents the file was opened as.</summary>
        public System.Collections.Generic.List<IDocument> Documents
        {
            get { return mDocuments; }
        }
    }
}
