// Stand-in for the modelling framework: how a translator is asked to export a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    [System.Flags]
    public enum TranslatorExportFlags
    {
        None = 0,
        /// <summary>The export is a "save as": the document goes on under the new file.</summary>
        SaveAs = 1,
    }
}
