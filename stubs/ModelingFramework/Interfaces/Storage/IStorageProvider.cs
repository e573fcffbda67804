// Stand-in for the modelling framework: the storage (document) a stored object is created in.
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageProvider
    {
        Guid UniqueIdentifier { get; }
        IStorageContext Context { get; }
        IStorageProviderImports Imports { get; }
        IStorageProviderIdentifiers Identifiers { get; }

        void SaveObject(string identifier, object o);
        object LoadObject(string identifier);
        void LoadObject(string identifier, IStorageObject knownDestination);
        IStorageProvider LoadEmbeddedStorage(StorageProviderDescriptorEmbeddedChildStorage descriptor);
        IStorageStream PushStream(string identifier);
        void BindHandle<T>(StorageObjectHandle<T> handle) where T : class;
        void BindHandle<T>(StorageObjectHandle<T> handle, out RegisteredType registeredType) where T : class;
        bool FindHandle(object source, out StorageObjectHandle<IStorageObject> handle);
        bool IsSavingObject(object o);
        bool IsLoadingObject(object o);
        StorageObjectState GetStorageObjectState(StorageObjectStates state);
        void ReleaseReferences(IStorageObject storageObject);
        void AcquireReferences(IStorageObject storageObject);
    }
}
