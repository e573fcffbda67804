// Stand-in for the modelling framework: what a translator reports after opening a file of another format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorOpenResults
    {
    }
}
