/*
 * Tracks the storage objects that refer to this object as a linked list of handles, and lets
 * callers attach, query and detach them. Detach calls the subclass Dispose when the last entry
 * goes, or when no other entry has a non-null target different from the one being detached, and
 * only then removes the node. InvokeDirty walks the same list to pass dirty notifications on to
 * the referencing targets. Save and Load persist the list under the name "References".
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display;


namespace Autodesk.Catalyst.Components.Display.Common
{
    public abstract class Referenced : StorageObject, IDisposable
    {
        /// <summary>
        /// Handles of the referencing objects, kept in attach order; Save writes this list and Load
        /// replaces it.
        /// </summary>
        private LinkedList<StorageObjectHandle<IStorageObject>> mlstRefs;
                
        public Referenced(IStorageProvider provider)
            : base(provider)
        {
            mlstRefs = new LinkedList<StorageObjectHandle<IStorageObject>>();
        }

        /// <summary>
        /// The list is not created here; it is assigned only when Load reads an object stored as
        /// version 0.
        /// </summary>
        public Referenced(IRegisteredTypeActivationContext context) 
            : base(context)
        {
        }

        protected LinkedList<StorageObjectHandle<IStorageObject>> References
        {
            get 
            {
                return mlstRefs;
            }
        }

        public bool Attached(IStorageObject reference)
        {
            // The lookup is the list's own equality search on a new handle that wraps the
            // reference.
            StorageObjectHandle<IStorageObject> hObj = new StorageObjectHandle<IStorageObject>(reference);

            return null != mlstRefs.Find(hObj);
        }

        public void Attach(IStorageObject reference)
        {
            StorageObjectHandle<IStorageObject> hObj = new StorageObjectHandle<IStorageObject>(reference);

            // A null reference throws ArgumentNullException and one already in the list throws
            // ArgumentException, so each reference appears at most once.
            if (reference == null)
            {
                throw new ArgumentNullException();
            }

            if (mlstRefs.Find(hObj) != null)
            {
                throw new ArgumentException();
            }

            mlstRefs.AddLast(hObj);
        }

        public void Detach(IStorageObject reference)
        {
            StorageObjectHandle<IStorageObject> hObj = new StorageObjectHandle<IStorageObject>(reference);
            
            // An empty list throws before any lookup, and a reference that is not in the list
            // throws ArgumentException below.
            if (mlstRefs.Count == 0)
            {
                throw new System.Exception();
            }

            LinkedListNode<StorageObjectHandle<IStorageObject>> node = mlstRefs.Find(hObj);

            if (node == null)
            {
                throw new ArgumentException();
            }

            // Keeps the list that holds the node, so the node is removed from it after Dispose has
            // run.
            LinkedList<StorageObjectHandle<IStorageObject>> listRefs = mlstRefs;

            if (mlstRefs.Count == 1)
            {
                Dispose();
            }
            else
            {
                bool bHaveFound = false;

                // The scan still includes the entry being detached. For example, with [A, B] and A
                // being detached, if B has a non-null target other than A's, the loop stops and
                // Dispose is skipped; if B's target is null, Dispose runs.
                foreach (var v in References)
                {
                    bHaveFound = (v.Target != null) && (hObj.Target != v.Target);
                    if (bHaveFound)
                        break;
                }

                if (!bHaveFound)
                {
                    Dispose();
                }
            }
                

            listRefs.Remove(node);
        }

        internal void InvokeDirty(DirtyFlags dirtyFlags)
        {
            InvokeDirty(dirtyFlags, null);
        }

        internal void InvokeDirty(DirtyFlags dirtyFlags, DirtyContext dirtyContext)
        {
            // When a context is given it is passed to the targets as the originator; otherwise
            // this object is.
            object originator = (Object)dirtyContext ?? this;

            if (mlstRefs.Count == 0)
            {
                return;
            } 
                
            foreach (var vRef in References)
            {
                // Entries whose target is not an IDirtyTarget are skipped; the rest are notified
                // in list order.
                IDirtyTarget vDirty = vRef.Target as IDirtyTarget;

                if (vDirty != null)
                {
                    vDirty.OnDirty(dirtyFlags, originator);
                }       
            }
        }

        //
        // IPersistableObject
        //
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveLinkedListHandlesWithoutImports("References", mlstRefs);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; any other version leaves the list as it was.
            switch (context.CurrentObject.StorageObjectVersion)
            {
                case 0:
                    context.CurrentStream.LoadLinkedListHandles("References", out mlstRefs);
                    break;
            }                      
        }

        public abstract void Dispose();
    }
}
