// Stand-in for the modelling framework: a translator's options for importing a file of another format into a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorImportOptions
    {
        public IDocument Document { get; set; }

        /// <summary>The document the file is imported into.</summary>
        public IDocument Target { get; set; }

        public string FileName { get; set; }

        /// <summary>The node of the target document the imported component is placed under.</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject TargetComponentNode { get; set; }

        public TranslatorImportFlags ImportFlags { get; set; }
    }
}
