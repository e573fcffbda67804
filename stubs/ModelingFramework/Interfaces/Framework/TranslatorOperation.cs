// Stand-in for the modelling framework: what a file translation did with the documents (opened the
// file as a document, or replaced a document's contents with it).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public enum TranslatorOperation
    {
        Open,
        Replace,
    }
}
