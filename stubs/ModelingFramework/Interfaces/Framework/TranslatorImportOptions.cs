// Stand-in for the modelling framework: a translator's options for importing a file of another format into a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorImportOptions
    {
        public IDocument Document { get; set; }
    }
}
