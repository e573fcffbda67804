/*
 * Wraps an external storage object as a line mesh. Bounds are computed from the data source's
 * positions and indices, picking goes to the line-mesh pick helpers with this node, and Format is
 * forwarded to the external mesh when it is a line mesh. Save and Load wrap the inherited
 * persistence in a matching "BaseMeshExternal" base section, so the stream layout written is the
 * one read back.
 */
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Display;

using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    public class LinesExternal : BaseMeshExternal, ILineMesh
    {
        public LinesExternal(IStorageProvider provider, IStorageObject dataSource)
            : base(provider, dataSource)
        {
        }
        public LinesExternal(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
        /// <summary>
        /// This is null whenever ExternalBaseMesh is not an ILineMesh, because the as-cast yields
        /// null instead of throwing.
        /// </summary>
        protected ILineMesh ExternalLineMesh
        {
            get
            {
                return ExternalBaseMesh as ILineMesh;
            }
        }
        /// <summary>
        /// If the data source target is not an IBaseMesh, mBounds is left exactly as it was.
        /// </summary>
        internal override void OnBounds()
        {
            IBaseMesh baseMesh = m_dataSource.Target as IBaseMesh;
            if (baseMesh != null)
            {
                // A fresh Bounds replaces any earlier one on each call, so stale extents from a
                // previous source do not carry over.
                mBounds = new Bounds(_StorageProvider);
                mBounds.ComputeFromPointsAndIndices(baseMesh.Positions, baseMesh.Indices);
            }
        }
        internal override void OnPick(PickContext context)
        {
            // Passing this lets the shared line-mesh picker record hits against this node.
            PickLineMesh(context, this);
        }
        internal override void OnPickByRectangle(PickContext context)
        {
            PickLineMeshByRectangle(context, this);
        }

        #region Public ILineMesh Members
        public LineFormat Format
        {
            get
            {
                ILineMesh mesh = ExternalLineMesh;
                // With no external line mesh, CountOf is returned in place of a real format.
                return mesh == null ? LineFormat.CountOf : mesh.Format;
            }
        }
        #endregion

        #region Public IPersistent Methods

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("BaseMeshExternal");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            // The section name must match the one in Save, or the base fields would be read from
            // the wrong part of the stream.
            context.CurrentStream.PushBase("BaseMeshExternal");
            base.Load(context);
            context.CurrentStream.PopBase();
        }
        #endregion

        #region Public IVisitable Methods
        public override void Accept(IGeometryVisitor visitor)
        {
            visitor.Visit(this);
        }
        #endregion
    }
}
