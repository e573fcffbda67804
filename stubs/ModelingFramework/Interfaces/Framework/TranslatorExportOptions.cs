// Stand-in for the modelling framework: a translator's options for exporting a document to another format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorExportOptions : TranslatorOptions
    {
        public IApplication Application { get; set; }

        public string FileName { get; set; }

        public IDocument Document { get; set; }

        public TranslatorExportFlags ExportFlags { get; set; }

        public virtual void Dispose()
        {
        }
    }
}
