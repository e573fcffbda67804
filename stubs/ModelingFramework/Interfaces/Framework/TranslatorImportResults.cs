// Stand-in for the modelling framework: what a translator reports after importing a file of another format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorImportResults
    {
        public TranslatorImportResults()
        {
        }

        public TranslatorImportResults(bool succeeded)
        {
            Succeeded = succeeded;
        }

        /// <summary>The results with the component instance the file was imported as.</summary>
        public TranslatorImportResults(bool succeeded, IComponentInstance componentInstance)
        {
            Succeeded = succeeded;
            ComponentInstance = componentInstance;
        }

        public bool Succeeded { get; set; }

        public IComponentInstance ComponentInstance { get; set; }
    }
}
