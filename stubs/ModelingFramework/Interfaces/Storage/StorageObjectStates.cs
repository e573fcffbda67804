// Stand-in for the modelling framework: the storage state of a stored object.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public enum StorageObjectStates
    {
        NotDeleted,
        Deleted,
        Delete = Deleted,
        Max,
    }
}
