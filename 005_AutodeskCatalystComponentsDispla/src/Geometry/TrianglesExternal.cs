using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    /// <summary>
    /// This item takes in an external Triangle mesh item and does not create any extra storage for rendering cache
    /// Instead, it will leverage the external item's vertex buffer for rendering cache
    /// </summary>
    public class TrianglesExternal : BaseMeshExternal, ITriangleMesh
    {
        public TrianglesExternal(IStorageProvider provider, IStorageObject dataSource)
            : base(provider, dataSource)
        {
        }

        public TrianglesExternal( IRegisteredTypeActivationContext context )
            : base( context )
        {
        }

        /// <summary>
        /// Return the external item as ITriangleMesh
        /// </summary>
        /// <returns>ITriangleMesh external item</returns>
        protected ITriangleMesh ExternalTriangleMesh
        {
            get { return ExternalBaseMesh as ITriangleMesh; }
        }

        /// <summary>
        /// Recalculate bounding box for this item
        /// </summary>
        internal override void OnBounds()
        {
            // Reads the handle directly, so it needs m_dataSource to be set, as after construction
            // with a source or after Load.
            IBaseMesh mesh = m_dataSource.Target as IBaseMesh;
            if (mesh != null)
            {
                // The bounds are replaced before the count check, so a mesh with no primitives
                // gets fresh empty bounds rather than keeping stale ones.
                mBounds = new Bounds(this._StorageProvider);
                if (mesh.PrimitiveCount > 0)
                {
                    // Non-indexed meshes pass null indices, so the positions are taken in order.
                    mBounds.ComputeFromPointsAndIndices(mesh.Positions, mesh.HasIndices ? mesh.Indices : null);
                }
            }
        }

        /// <summary>
        /// Pick the target when being inside the ray
        /// </summary>
        /// <param name="context">pick context including the ray</param>
        internal override void OnPick(Autodesk.Catalyst.Components.Display.Scene.PickContext context)
        {
            // The picking helpers are given this wrapper, which forwards vertex data from the
            // external mesh.
            PickTriangleMesh(context, this);
        }

        /// <summary>
        /// Pick the target when being inside the ray
        /// </summary>
        /// <param name="context">pick context including the ray</param>
        internal override void OnPickByRectangle(Autodesk.Catalyst.Components.Display.Scene.PickContext context)
        {
            PickTriangleMeshByRectangle(context, this);
        }

        #region ITriangleMesh Members

        public TriangleFormat Format
        {
            get
            {
                var externalMesh = ExternalTriangleMesh;
                // With no external triangle mesh the format defaults to plain triangles and the
                // flags to false.
                return externalMesh == null ? TriangleFormat.Triangles : externalMesh.Format;
            }
        }

        public bool TwoSided
        {
            get
            {
                var externalMesh = ExternalTriangleMesh;
                return externalMesh == null ? false : externalMesh.TwoSided;
            }
        }

        public bool FlipWinding
        {
            get
            {
                var externalMesh = ExternalTriangleMesh;
                return externalMesh == null ? false : externalMesh.FlipWinding;
            }
        }

        #endregion

        #region IStorageObject Members

        public override void Save(IStorageContext context)
        {
            // Base data is nested under "BaseMeshExternal"; Load must use the same section name.
            context.CurrentStream.PushBase("BaseMeshExternal");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("BaseMeshExternal");
            base.Load(context);
            context.CurrentStream.PopBase();
        }

        #endregion

        #region IVisitable interface implementation

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis( (IVisitable) this );
        }

        public override void Accept(IGeometryVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
