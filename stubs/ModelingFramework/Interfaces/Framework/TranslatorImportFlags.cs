// Stand-in for the modelling framework: how an import is made (none of the flags are set by default).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    [System.Flags]
    public enum TranslatorImportFlags
    {
        None = 0,
    }
}
