// Stand-in for the modeller's plug-in objects: what happened to a sheet of a document.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum SheetOperationType
    {
        New,
        Delete,
        Switch
    }
}
