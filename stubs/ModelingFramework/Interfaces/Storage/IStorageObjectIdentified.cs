// Stand-in for the modelling framework: a stored object with an identifier unique in its storage.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectIdentified : IStorageObject
    {
        StorageObjectIdentificationRecord Identification { get; set; }
    }
}
