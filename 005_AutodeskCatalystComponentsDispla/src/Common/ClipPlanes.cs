using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.PlugIn;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// This class defines a list of ClipPlanes.  The active list of clip planes is intended to be
    /// the ClipPlane found at this.Container.GetActiveClipPlane().
    /// </summary>
    public class ClipPlanes : ClipPlane, IEnumerable<ClipPlane>, IVisitable
    {
        private LinkedList<ClipPlane> mlstClipPlanes = new LinkedList<ClipPlane>();

        /// <summary>
        /// Constructor.
        /// </summary>
        ///
        /// <param name="provider">   The provider is the storage provider that will retain this instance.</param>
        public ClipPlanes(IStorageProvider provider)
            : base (provider, null)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">
        /// The context in which this object was created.
        /// </param>
        public ClipPlanes(IRegisteredTypeActivationContext context)
            : base (context)
        {}

        /// <summary>
        /// Gets the number of clip planes in the list.
        /// </summary>
        public int Count
        {
            get { return mlstClipPlanes.Count; }
        }

        /// <summary>
        /// Adds a clip plane to the list.
        /// </summary>
        /// <param name="clipPlane"></param>
        public void Add(ClipPlane clipPlane)
        {
            if (clipPlane == null)
                throw new ArgumentNullException();

            // Duplicates are rejected by reference-or-Equals match, so the same plane can never
            // appear twice; the order of AddLast sets which plane Plane reports.
            if (mlstClipPlanes.Find(clipPlane) != null)
                throw new System.Exception("A light is being added more than once to the list.");

            mlstClipPlanes.AddLast(clipPlane);
        }

        /// <summary>
        /// Removes a clip plane from the list.
        /// </summary>
        /// <param name="clipPlane"></param>
        public void Remove(ClipPlane clipPlane)
        {
            if (clipPlane == null)
                throw new ArgumentNullException();

            // Removing a plane that is not in the list is treated as an error rather than ignored.
            if (!mlstClipPlanes.Remove(clipPlane))
                throw new System.Exception("Light to be removed was not found in the list.");
        }

        /// <summary>
        /// Clears the list of all clip planes.
        /// </summary>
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
        /// Gets the first plane in the list of clip planes if there are any, or null if there are none.
        /// Technically, this needs to preserve the value of this.mPlane but that ought to refer to the
        /// same clip plane as off of iterating through this list and getting the mPlane from this first
        /// item on the list.
        /// </summary>
        public override Plane Plane
        {
            get
            {
                // With an empty list the result is null, not the base plane.
                if ( mlstClipPlanes.Count > 0 )
                    return mlstClipPlanes.First.Value.Plane;
                return null;
            }
        }
        /// <summary>
        /// Gets if any plane in the list is active.
        /// </summary>
        public override bool Active
        {
            get
            {
                // True as soon as one plane is active; an empty list is never active.
                foreach (var clipPlane in this)
                {
                    if (clipPlane.Active)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Performs a determination of whether the specified point should be clipped
        /// or not by this ClipPlane.
        /// </summary>
        public override bool IsClipped(Point3d pt)
        {
            // A point counts as clipped only when every plane in the list clips it.
            bool clipped = true;
            foreach (var clipPlane in this)
            {
                clipped = clipped && clipPlane.IsClipped(pt);
            }

            // The empty case is checked after the loop because the loop leaves clipped true when
            // there are no planes; without this check an empty list would clip every point.
            if (Count <= 0)
                return false;

            return clipped;

        }

        /// <summary>
        /// Store this ClipPlanes to the specified stream.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveLinkedList("Planes", mlstClipPlanes);
        }

        /// <summary>
        /// Load this ClipPlanes from the specified stream.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Only version 0 streams are read; any other version leaves the current list
            // unchanged.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                mlstClipPlanes = new LinkedList<ClipPlane>();
                context.CurrentStream.LoadLinkedList("Planes", out mlstClipPlanes);
            }
        }
        #region IVisitable Members

        void IVisitable.Accept(VisitorContext context)
        {
            // The list itself is visited before it is pushed as the parent of each contained
            // plane, and popped afterwards so the context depth is restored.
            context.VisitThis(this);

            context.Push(this);
            foreach (IVisitable clipPlane in this)
            {
                context.VisitChild(clipPlane);
            }
            context.Pop();
        }

        #endregion
    }
}
