// Stand-in for the modelling framework: a reference from one stored object to another; handles
// to the same object are equal.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectHandle<T> where T : class
    {
        private readonly T mObject;

        public StorageObjectHandle(T value)
        {
            mObject = value;
        }

        public static implicit operator StorageObjectHandle<T>(T value)
        {
            return new StorageObjectHandle<T>(value);
        }

        public static implicit operator T(StorageObjectHandle<T> handle)
        {
            return handle == null ? null : handle.mObject;
        }

        public override bool Equals(object obj)
        {
            StorageObjectHandle<T> other = obj as StorageObjectHandle<T>;
            return other != null && ReferenceEquals(other.mObject, mObject);
        }

        public override int GetHashCode()
        {
            return mObject == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(mObject);
        }
    }
}
