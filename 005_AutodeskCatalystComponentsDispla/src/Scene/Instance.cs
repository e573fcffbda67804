/*
 * Places one shared Geometry in the scene tree. The constructors and the Geometry setter attach
 * this node to its geometry, and Dispose detaches it, so the geometry's attachment follows the
 * instance's lifetime. Bounds are the geometry's bounds transformed along a node path. Storage
 * writes the Node scope and then a handle to the geometry. Visiting yields the instance and then
 * its geometry as a child.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    public class Instance : Node, Interfaces.Display.IInstance, IVisitable
    {
        public Instance(IRegisteredTypeActivationContext context) : base(context) { }
        public Instance(Geometry.Geometry geometry) : base(geometry._StorageProvider)
        {
            if (geometry == null) throw new ArgumentNullException();
            mGeometry = geometry;
            geometry.Attach(this);
        }
        public Instance(Geometry.Geometry geometry, object userData) : base(geometry._StorageProvider)
        {
            if (geometry == null) throw new ArgumentNullException();
            mGeometry = geometry;
            geometry.Attach(this);
            UserData = userData;
        }

        public Geometry.Geometry Geometry
        {
            get { return mGeometry; }
            set
            {
                // Assigning the current geometry is a no-op, and null throws; otherwise the node
                // is detached from the old geometry before attaching to the new one, and its
                // bounds are recomputed.
                if (value == Geometry) return;
                if (value == null) throw new ArgumentNullException();
                else
                {
                    if (Geometry != null) Geometry.Detach(this);
                    mGeometry = value;
                    Geometry.Attach(this);
                    InvalidateBounds();
                }
            }
        }

        public override Bounds GetBoundsByNodePath(NodePath nodePath, out bool isOverride)
        {
            // With no geometry, a new empty Bounds is transformed instead, so callers always get a
            // Bounds object.
            return BoundsTransformedByNodePath(nodePath, Geometry == null ? new Bounds(_StorageProvider) : Geometry.Bounds, out isOverride);
        }

        StorageObjectHandle<Geometry.Geometry> mGeometry;

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Node");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveHandle("Geometry", mGeometry);
        }
        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for any other version the geometry handle is not loaded.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Node");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadHandle("Geometry", out mGeometry);
            }
        }
        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
            // The instance is pushed around the child visit so the geometry is seen with this node
            // as its current parent.
            context.Push(this);
            context.VisitChild(Geometry);
            context.Pop();
        }

        public override void Dispose()
        {
            // The node detaches only when the handle points at a geometry; the handle is then
            // cleared before the base Node is disposed.
            if (mGeometry.HasTarget)
            {
                mGeometry.Target.Detach(this);
                mGeometry = null;
            }
            base.Dispose();
        }
    }
}
