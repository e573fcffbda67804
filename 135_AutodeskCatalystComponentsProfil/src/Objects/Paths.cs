/*
 * Keeps a profile's paths as storage handles rather than direct references, and hands them out as
 * Path objects when the collection is enumerated. When the collection is marked deleted or
 * restored, the base handling runs first and then each held path gets the same state. Save and
 * Load bracket the base state in a "StorageObject" section and then write or read the handle list
 * under "Paths". The activation-context constructor leaves the list unset until Load fills it.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Profiles.Objects
{
    public class Paths : StorageObject, IEnumerable<Path>
    {
        public Paths(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public Paths(IStorageProvider storageProvider)
            : base(storageProvider)
        {
            mPaths = new List<StorageObjectHandle<Path>>();
        }

        public void Add(Path ph)
        {
            // The Path is converted implicitly to a StorageObjectHandle<Path> when it is stored.
            mPaths.Add(ph);
        }

        public void Remove(Path ph)
        {
            mPaths.Remove(ph);
        }

        protected override void _StorageStateChangedFromDeleted()
        {
            base._StorageStateChangedFromDeleted();

            foreach (StorageObjectHandle<Path> sh in mPaths)
            {
                // The handle is converted back to its Path so that the state change reaches the
                // object itself.
                var s = ((Path)sh);

                s._StorageChangeState(StorageObjectStates.NotDeleted);
            }
        }

        protected override void _StorageStateChangedToDeleted()
        {
            base._StorageStateChangedToDeleted();

            foreach (StorageObjectHandle<Path> sh in mPaths)
            {
                var s = ((Path)sh);

                s._StorageChangeState(StorageObjectStates.Deleted);
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveListHandles("Paths", mPaths);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Load(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.LoadListHandles("Paths", out mPaths);
        }

        IEnumerator<Path> IEnumerable<Path>.GetEnumerator()
        {
            // Both enumerators wrap the handle list's enumerator, so callers such as Profile's
            // foreach and LINQ Count see Path objects rather than handles.
            return new StorageObjectHandleEnumerator<Path>(mPaths.GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new StorageObjectHandleEnumerator<Path>(mPaths.GetEnumerator());
        }

        #region Instance Variables

        private List<StorageObjectHandle<Path>> mPaths;

        #endregion
    }
}
