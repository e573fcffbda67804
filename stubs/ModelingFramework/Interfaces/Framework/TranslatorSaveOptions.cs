// Stand-in for the modelling framework: a translator's options for saving a document in another format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorSaveOptions
    {
        public string FileName { get; set; }

        public IDocument Document { get; set; }
    }
}
