// Stand-in for the modelling framework: what a translator reports after exporting a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorExportResults
    {
        public TranslatorExportResults(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; set; }
    }
}
