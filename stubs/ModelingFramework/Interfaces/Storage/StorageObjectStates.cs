// Stand-in for the modelling framework: the storage state of a stored object.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public enum StorageObjectStates
    {
        NotDeleted,
        Deleted,
        Delete = Deleted,
        /// <summary>Deleted for good (not brought back when an undo restores stored states).</summary>
        DurableDeleted = Deleted,
        Max,
        /// <summary>Brought (back) into the storage: not deleted.</summary>
        Created = NotDeleted,
    }
}
