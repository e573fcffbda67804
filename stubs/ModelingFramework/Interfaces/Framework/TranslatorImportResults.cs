// Stand-in for the modelling framework: what a translator reports after importing a file of another format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorImportResults
    {
    }
}
