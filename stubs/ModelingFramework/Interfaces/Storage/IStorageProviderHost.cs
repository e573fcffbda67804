// Stand-in for the modelling framework: the host that finds and embeds the storages a storage refers to.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageProviderHost
    {
        IStorageProvider Resolve(StorageProviderDescriptorFile descriptor);

        IStorageProvider Resolve(IStorageProvider parent, StorageProviderDescriptorEmbeddedChildStorage descriptor);

        void Embed(IStorageProvider storageProvider, IStorageProvider embeddedStorageProvider);
    }
}
