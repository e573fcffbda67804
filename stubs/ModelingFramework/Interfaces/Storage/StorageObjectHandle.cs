// Stand-in for the modelling framework: a reference from one stored object to another; handles
// to the same object are equal. A handle read from a storage holds the storage and the target's
// marker until the storage binds it (on demand, or when the storage binds its pending handles).
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectHandle<T> : IStorageObjectHandle where T : class
    {
        private T mObject;
        private readonly IStorageProvider mProvider;
        private readonly uint mHandle;

        public StorageObjectHandle(T value)
        {
            mObject = value;
        }

        public StorageObjectHandle(IStorageProvider provider, uint handle)
        {
            mProvider = provider;
            mHandle = handle;
        }

        /// <summary>The target's marker in the storage the handle was read from.</summary>
        public uint Handle
        {
            get { return mHandle; }
        }

        public T Target
        {
            get
            {
                if (mObject == null)
                    LoadTarget();
                return mObject;
            }
            set { mObject = value; }
        }

        public bool HasTarget
        {
            get { return mObject != null; }
        }

        public bool HasProvider
        {
            get { return mProvider != null; }
        }

        /// <summary>Has the storage the handle was read from bind it.</summary>
        public void LoadTarget()
        {
            if (mObject == null && mProvider != null)
                mProvider.BindHandle(this);
        }

        object IStorageObjectHandle.Target
        {
            get { return Target; }
        }

        void IStorageObjectHandle.LoadTarget(IStorageProvider provider)
        {
            if (mObject == null && provider != null)
                provider.BindHandle(this);
        }

        /// <summary>A handle to look the object up by (as a dictionary key).</summary>
        public static StorageObjectHandle<T> CreateForHashing(T value)
        {
            return new StorageObjectHandle<T>(value);
        }

        public static implicit operator StorageObjectHandle<T>(T value)
        {
            return new StorageObjectHandle<T>(value);
        }

        public static implicit operator T(StorageObjectHandle<T> handle)
        {
            return handle == null ? null : handle.Target;
        }

        public override bool Equals(object obj)
        {
            StorageObjectHandle<T> other = obj as StorageObjectHandle<T>;
            return other != null && ReferenceEquals(other.Target, Target);
        }

        public override int GetHashCode()
        {
            return Target == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Target);
        }
    }
}
