// Stand-in for the modelling framework: the other storages a storage imports objects from.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageProviderImports
    {
        void IncrementImports(IStorageProvider otherProvider);

        void DecrementImports(IStorageProvider otherProvider);

        void EmbedChildImport(IStorageProvider otherProvider, EmbeddedStorageType type);

        void UnEmbedChildImport(IStorageProvider otherProvider);

        bool GetImport(IStorageProvider otherProvider, out StorageProviderImportRecord importRecord);

        IStorageProvider Resolve(uint importRecordId);
    }
}
