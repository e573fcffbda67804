// Stand-in for the modelling framework: base of the objects kept in a document's storage. It
// tracks the deleted state and tells the object when it enters or leaves it.
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public abstract class StorageObject : IStorageObject
    {
        private StorageObjectStates mState = StorageObjectStates.NotDeleted;

        /// <summary>Used when the storage re-creates the object; Load then fills it.</summary>
        protected StorageObject(IRegisteredTypeActivationContext context)
        {
            IStorageObjectActivationContext storageContext = context as IStorageObjectActivationContext;
            if (storageContext != null)
                StorageProvider = storageContext.StorageProvider;
        }

        protected StorageObject(IStorageProvider storageProvider)
        {
            StorageProvider = storageProvider;
        }

        /// <summary>Created in the state given (an object made deleted is kept out of the storage).</summary>
        protected StorageObject(IStorageProvider storageProvider, StorageObjectStates state)
        {
            StorageProvider = storageProvider;
            mState = state;
        }

        /// <summary>Created in the state given, in no storage.</summary>
        protected StorageObject(StorageObjectStates state)
        {
            mState = state;
        }

        public IStorageProvider StorageProvider { get; set; }

        public IStorageProvider _StorageProvider
        {
            get { return StorageProvider; }
        }

        public StorageObjectStates _StorageState
        {
            get { return mState; }
        }

        /// <summary>The document whose storage holds the object; the stand-in's storages belong to none.</summary>
        public object _StorageDocument
        {
            get { return null; }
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
