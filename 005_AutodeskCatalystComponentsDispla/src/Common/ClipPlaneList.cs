/*
 * Keeps an ordered collection of ClipPlane objects with no duplicates in a linked list, and
 * persists it through the storage stream. Add appends at the end and rejects null or an element
 * already present; Remove rejects null or an element not present. Clipping reports whether any
 * plane is active. Accept visits the list first, then each plane in insertion order, with the list
 * pushed as context around the children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    public class ClipPlaneList : StorageObject, IEnumerable<ClipPlane>, IVisitable
    {
        private LinkedList<ClipPlane> mlstClipPlanes = new LinkedList<ClipPlane>();

        public ClipPlaneList(IStorageProvider provider)
            : base(provider)
        {
        }

        public ClipPlaneList(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public int Count
        {
            get { return mlstClipPlanes.Count; }
        }

        public void Add(ClipPlane clipPlane)
        {
            if (clipPlane == null)
            {
                throw new ArgumentNullException();
            }
            else if (mlstClipPlanes.Find(clipPlane) != null)
            {
                // Duplicates are found with LinkedList.Find, which scans the list with the default
                // equality comparer, so each Add costs time linear in Count.
                throw new Exception("A light is being added more than once to the list.");
            }
            else
            {
                mlstClipPlanes.AddLast(clipPlane);
            }
        }

        public void Remove(ClipPlane clipPlane)
        {
            if (clipPlane == null)
            {
                throw new ArgumentNullException();
            }
            else if (!mlstClipPlanes.Remove(clipPlane))
            {
                throw new Exception("Light to be removed was not found in the list.");
            }
        }

        public void Clear()
        {
            mlstClipPlanes.Clear();
        }

        IEnumerator<ClipPlane> IEnumerable<ClipPlane>.GetEnumerator()
        {
            return mlstClipPlanes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mlstClipPlanes.GetEnumerator();
        }

        /// <summary>
        /// Stops at the first active plane; an empty list, or one with no active planes, gives
        /// false.
        /// </summary>
        public bool Clipping()
        {
            foreach (ClipPlane currentClipPlane in this)
            {
                if (currentClipPlane.Active)
                    return true;
            }
            return false;
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveLinkedList("Planes", mlstClipPlanes);
        }

        public override void Load(IStorageContext context)
        {
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                // Under version 0 the list is replaced by whatever the stream holds for "Planes";
                // for other versions the current contents are kept.
                mlstClipPlanes = new LinkedList<ClipPlane>();
                context.CurrentStream.LoadLinkedList("Planes", out mlstClipPlanes);
            }
        }

        #region IVisitable Members

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
            // Push makes this list the current parent while its planes are visited, and Pop must
            // follow to restore the previous context.
            context.Push(this);
            foreach (ClipPlane plane in this)
            {
                context.VisitChild(plane);
            }
            context.Pop();
        }

        #endregion
    }
}
