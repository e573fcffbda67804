// Stand-in for the modelling framework: what a translator reports after saving a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorSaveResults
    {
        public TranslatorSaveResults(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; set; }
    }
}
