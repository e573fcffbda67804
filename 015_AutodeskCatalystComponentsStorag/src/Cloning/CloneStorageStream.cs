/*
 * A storage stream used while cloning. It allows an object, or a handle's target, to be stored
 * only when the cloning provider has not cut that object off.
 */
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Cloning
{
    internal class CloneStorageStream : StorageStream
    {
        #region Constructors and Finalizer

        /// <summary>
        /// Creates a new instance of the storage stream.
        /// </summary>
        internal CloneStorageStream(CloneStorageProvider provider)
            : base(provider)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// A handle is judged by its target object, by the same test used for plain objects.
        /// </summary>
        protected override bool IsValidToSaveHandle<T>(StorageObjectHandle<T> value)
        {
            return IsObjectReferenceInternal(value.Target);
        }

        protected override bool IsValidToStoreObject(object value)
        {
            return IsObjectReferenceInternal(value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Treats Provider as a CloneStorageProvider. Any value the provider reports as cut off is
        /// not valid to store.
        /// </summary>
        private bool IsObjectReferenceInternal(object value)
        {
            CloneStorageProvider localProvider = Provider as CloneStorageProvider;
            return (!localProvider.IsCutOff(value));
        }

        #endregion
    }
}
