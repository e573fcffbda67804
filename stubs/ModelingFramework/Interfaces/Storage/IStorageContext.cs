// Stand-in for the modelling framework: handed to StorageObject.Save/Load by the storage.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageContext
    {
        IStorageStream CurrentStream { get; }
        StorageObjectInformation CurrentObject { get; }
    }
}
