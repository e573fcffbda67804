// Stand-in for the modelling framework: base of the objects kept in a document's storage. It
// tracks the deleted state and tells the object when it enters or leaves it.
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public abstract class StorageObject
    {
        private StorageObjectStates mState = StorageObjectStates.NotDeleted;

        /// <summary>Used when the storage re-creates the object; Load then fills it.</summary>
        protected StorageObject(IRegisteredTypeActivationContext context)
        {
        }

        protected StorageObject(IStorageProvider storageProvider)
        {
        }

        public virtual void Save(IStorageContext context)
        {
        }

        public virtual void Load(IStorageContext context)
        {
        }

        public void _StorageChangeState(StorageObjectStates state)
        {
            StorageObjectStates old = mState;
            mState = state;
            if (state == StorageObjectStates.Deleted && old != StorageObjectStates.Deleted)
                _StorageStateChangedToDeleted();
            else if (old == StorageObjectStates.Deleted && state != StorageObjectStates.Deleted)
                _StorageStateChangedFromDeleted();
        }

        protected virtual void _StorageStateChangedFromDeleted()
        {
        }

        protected virtual void _StorageStateChangedToDeleted()
        {
        }
    }
}
