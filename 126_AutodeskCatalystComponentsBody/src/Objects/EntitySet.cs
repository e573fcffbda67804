using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using static Autodesk.Catalyst.Components.Body.PlugIn.Globals;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// This class implements a set of entites
    /// </summary>
    /// The entities are stored in a ".NET" hashset. We inherit from ICollection so we can add/remove/enumerate
    /// entities.
    /// We also need to support cloning, and to this end, we implement the functions:
    /// PrepareForCloning and PostPasteFixup. See ClonePreparationContext and PasteContainerContext in the
    /// Interfaces.Cloning for more information.
    /// <typeparam name="T">
    /// This is the type of the Entity.
    /// </typeparam>
    /// 
    /// Note this class is intentionally internal. It is easier to "fix/change" our internal implementation
    /// rather than some publically exposed implementation.
    internal class EntitySet<T> : StorageObject, ICollection<T>, IStorageObjectCloneable
        where T : Entity
    {
        // This class is a thin wrapper around the ".NET" hashset. It derives from StorageObject so that
        // it can be persisted by the storage system, and it supports cloning.
        private HashSet<StorageObjectHandle<T>> mEntities;

        /// <summary>
        /// The storage system fills in state through Load, so mEntities stays null until a load
        /// supplies a list.
        /// </summary>
        public EntitySet(IRegisteredTypeActivationContext context) : base(context)
        {
            // There is nothing to do here since the storage system is taking care of initialiizing our state
        }

        public EntitySet(IStorageProvider provider) : base(provider)
        {
            mEntities = new HashSet<StorageObjectHandle<T>>();
        }

        /// <summary>
        /// Saves our state into the context
        /// </summary>
        /// <param name="context"></param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Save(context);
            context.CurrentStream.PopBase();

            // The hash set is copied into a list because the storage stream saves handle lists;
            // the list order follows hash set enumeration and carries no meaning.
            context.CurrentStream.SaveListHandles<T>("Entities", new List<StorageObjectHandle<T>>(mEntities));
        }

        /// <summary>
        /// Loads our state out of the context
        /// </summary>
        /// <param name="context"></param>
        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Load(context);
            context.CurrentStream.PopBase();

            // Only the initial version carries the entity list; any other version returns here and
            // mEntities stays null.
            var version = (RegisteredTypeVersions.EntitySet)context.CurrentObject.StorageObjectVersion;
            if (version != RegisteredTypeVersions.EntitySet.Initial)
                return;

            List<StorageObjectHandle<T>> entities;
            context.CurrentStream.LoadListHandles<T>("Entities", out entities);

            // When no list is loaded, mEntities keeps its prior value, which is null for an object
            // built by the storage system.
            if (entities != null)
                mEntities = new HashSet<StorageObjectHandle<T>>(entities);
        }

        #region ICollection<T> Section
        public void Add(T item)
        {
            // Entities are keyed by handle, so adding the same entity twice leaves Count unchanged
            // because a hash set ignores duplicates.
            mEntities.Add(StorageObjectHandle<T>.CreateForHashing(item));
        }

        public void Clear()
        {
            mEntities.Clear();
        }

        public bool Contains(T item)
        {
            // A handle built for hashing only has to compare equal to the stored one; it is not
            // itself stored.
            return mEntities.Contains(StorageObjectHandle<T>.CreateForHashing(item));
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // No bounds check is done here; an array with too little room past arrayIndex throws
            // partway through, leaving the earlier slots already written.
            foreach (T item in this)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            get { return mEntities.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T item)
        {
            return mEntities.Remove(StorageObjectHandle<T>.CreateForHashing(item));
        }

        /// <summary>
        /// This class implements the enumerator interface for the entity set class
        /// </summary>
        /// This class is a thin wrapper around the underlying enumerator. It exists for two main reasons:
        /// * To make the code a little more robust
        /// * To make the API a little more fool proof
        internal class Enumerator : IEnumerator<T>
        {
            /// <summary>
            /// This is the wrapped enumerator
            /// </summary>
            private IEnumerator<StorageObjectHandle<T>> mWrapped;

            /// <summary>
            /// Constructs a wrapped enumerator
            /// </summary>
            /// <param name="wrapped"></param>
            internal Enumerator(IEnumerator<StorageObjectHandle<T>> wrapped)
            {
                mWrapped = wrapped;
            }

            public T Current
            {
                // Each step resolves the handle to its target, so the caller sees entities rather
                // than handles.
                get { return mWrapped.Current.Target; }
            }

            /// <summary>
            /// This disposes the enumerator
            /// </summary>
            public void Dispose()
            {
                mWrapped.Dispose();
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            /// <summary>
            /// Moves to the next entity in the set
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                return mWrapped.MoveNext();
            }

            /// <summary>
            /// Resets the enumerator
            /// </summary>
            public void Reset()
            {
                mWrapped.Reset();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new Enumerator(mEntities.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region IStorageObjectCloneable implementation
        public void PrepareForCloning(ClonePreparationContext context)
        {
            // Cloning works on the handle set itself, letting the context see every referenced
            // entity.
            context.PrepareForCloning<T>(mEntities);
        }

        public void PostPasteFixup(PasteContainerContext context)
        {
            // After a paste the context is given the same set so it can rewrite the handles to
            // point at the pasted entities.
            context.PostPasteFixup<T>(mEntities);
        }
        #endregion
    }
}
