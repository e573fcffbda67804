// Stand-in for the modelling framework: how a translator is asked to open a file.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public enum TranslatorOpenFlags
    {
        None,
        /// <summary>Open a drawing as a plain drafting drawing, whoever wrote it.</summary>
        AsAcadDWG,
        /// <summary>Repair the file's contents while opening it.</summary>
        TranslatorOpenFlagsDoRepair,
    }
}
