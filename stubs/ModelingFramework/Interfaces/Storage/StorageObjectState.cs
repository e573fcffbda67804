// Stand-in for the modelling framework: one storage state of a storage's objects.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectState
    {
        public StorageObjectState(IStorageProvider storageProvider, StorageObjectStates state)
        {
            StorageProvider = storageProvider;
            State = state;
        }

        public IStorageProvider StorageProvider { get; private set; }

        public StorageObjectStates State { get; private set; }
    }
}
