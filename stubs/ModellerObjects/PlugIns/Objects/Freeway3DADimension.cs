// Stand-in for the modeller's object model: a 3-D annotation dimension. Its value and graphics
// come from the modelling kernel, which is not here, so refreshing it changes nothing.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DADimension
    {
        public Freeway3DADimension()
        {
        }

        /// <summary>A dimension a request added to the drawing (its handle) on the plane, its text at the point, measuring the tagged edges.</summary>
        protected Freeway3DADimension(FreewayComponent component, FreewayAnnotationPlane annotationPlane, ulong dimensionHandle, Autodesk.Catalyst.Components.Core.Math.Point3d textPoint, params Autodesk.Catalyst.Freeway.Components.FITag.TagIdType[] edges)
        {
            ComponentDefinition = component;
            AnnotationPlane = annotationPlane;
            DimensionHandle = dimensionHandle;
            PointOnDimension = textPoint;
            mReferencedEdges.AddRange(edges);
        }

        public void UpdateFromReferences()
        {
        }

        /// <summary>The annotation plane the dimension lies on.</summary>
        public FreewayAnnotationPlane AnnotationPlane { get; set; }

        /// <summary>The relationship the dimension drives, or null.</summary>
        public FreewayRelationship Relationship { get; set; }

        /// <summary>The component the dimension annotates.</summary>
        public Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition ComponentDefinition { get; set; }

        /// <summary>The handle of the dimension in the drawing database (0 here: the drawing
        /// database is the lost native half's).</summary>
        public ulong DimensionHandle { get; set; }

        /// <summary>
        /// The plane the dimension's placement lies on. The kernel works it out from the
        /// dimension's references; the stand-in holds no geometry, so it finds none (false).
        /// </summary>
        public bool DimensionAPInfo(ref Autodesk.Catalyst.Components.Core.Math.BoundedPlane position)
        {
            return false;
        }

        /// <summary>Rebuilds the dimension's display node (no display here).</summary>
        public void UpdateDimensionDisplayNode()
        {
        }

        public void UpdateDimensionDisplayNode(Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags flags)
        {
        }

        /// <summary>True while the user edits the dimension's value.</summary>
        public bool IsBeingEdited { get; set; }

        private Autodesk.Catalyst.Freeway.Components.FITag.TagIdType mGroundedEntity;

        /// <summary>The entity that stays put while the dimension is edited, or null.</summary>
        public Autodesk.Catalyst.Freeway.Components.FITag.TagIdType GetGroundedEntity()
        {
            return mGroundedEntity;
        }

        public void SetGroundedEntity(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType entity)
        {
            mGroundedEntity = entity;
        }

        /// <summary>The point that stays put while the dimension is edited.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d MarkFixedPosition { get; set; }

        /// <summary>True when the start of the dimension stays put while it is edited.</summary>
        public bool GroundStart { get; set; }

        /// <summary>Where the dimension's text sits (root coordinates).</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d PointOnDimension { get; set; }

        /// <summary>Puts the dimension's text at the point.</summary>
        public void UpdateTextPoint(Autodesk.Catalyst.Components.Core.Math.Point3d textPoint)
        {
            PointOnDimension = textPoint;
        }

        /// <summary>
        /// Follows a drag from the former point to the cursor: the text goes to the cursor, or the
        /// whole dimension (its text with it) moves by the drag.
        /// </summary>
        public void UpdateFromDragPoint(Autodesk.Catalyst.Components.Core.Math.Point3d cursorPoint, Autodesk.Catalyst.Components.Core.Math.Point3d formerPoint, bool dragText)
        {
            if (dragText)
                PointOnDimension = cursorPoint;
            else
                PointOnDimension = PointOnDimension + (cursorPoint - formerPoint);
        }

        /// <summary>The value the dimension shows (model units, or the angle).</summary>
        public double Value { get; set; }

        /// <summary>True when the dimension already drives a relationship.</summary>
        public bool Locked { get; set; }

        private readonly System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> mReferencedEdges = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>The tagged edges the dimension measures.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> ReferencedEdges
        {
            get { return mReferencedEdges; }
        }

        /// <summary>The component that owns the referenced entities (the kernel follows occurrence
        /// paths; here the dimension's own component).</summary>
        public FreewayComponent GetRefsOwningComponent()
        {
            return ComponentDefinition as FreewayComponent;
        }

        /// <summary>Adds the references a relationship is built on; false when the dimension has none.</summary>
        public bool GetReferencesForRelationship(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces, System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges)
        {
            edges.AddRange(mReferencedEdges);
            return mReferencedEdges.Count > 0;
        }

        /// <summary>True when both dimensions measure the same edges, in any order.</summary>
        public bool AreReferencedEdgesIdentical(Freeway3DADimension other)
        {
            if (other == null || other.mReferencedEdges.Count != mReferencedEdges.Count)
                return false;
            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edge in mReferencedEdges)
                if (!other.mReferencedEdges.Contains(edge))
                    return false;
            return true;
        }

        /// <summary>The document the dimension belongs to.</summary>
        public Autodesk.Catalyst.Components.Framework.Objects.Document Document { get; set; }

        /// <summary>The sphere around the dimension's graphics (root coordinates).</summary>
        public Autodesk.Catalyst.Components.Display.Common.Bounds Bounds { get; set; } = new Autodesk.Catalyst.Components.Display.Common.Bounds((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null);

        /// <summary>The dimension's display graphics (none here).</summary>
        public object GraphicsCache { get; set; }

        private readonly DimensionGraphicsFactory mGraphicsFactory = new DimensionGraphicsFactory();

        /// <summary>Builds the dimension's display nodes; it counts the updates asked of it (no display here).</summary>
        public Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return mGraphicsFactory; }
        }

        /// <summary>The number of display updates asked of the dimension's graphics.</summary>
        public int GraphicsUpdates
        {
            get { return mGraphicsFactory.Updates; }
        }

        private class DimensionGraphicsFactory : Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory
        {
            public int Updates;
            public void Create(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryCreateRequest request) { }
            public void Attach(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryAttachRequest request) { }
            public void Update(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest request) { Updates++; }
            public void Detach(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryDetachRequest request) { }
        }

        /// <summary>The dimension's transformation from its root to the world.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d GetDimensionRefTransform()
        {
            return Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d RootToWorld(Autodesk.Catalyst.Components.Core.Math.Point3d point)
        {
            return point;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d WorldToRoot(Autodesk.Catalyst.Components.Core.Math.Point3d point)
        {
            return point;
        }

        /// <summary>Where the value field shows (root coordinates): the dimension's text point.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d ScreenPositioningPoint
        {
            get { return PointOnDimension; }
        }

        public bool IsAngularDim { get; set; }
        public bool IsBeingCreated { get; set; }
        public bool IsBeingReposition { get; set; }
        public bool Visible { get; set; } = true;
        public bool FadeColor { get; set; }
        public int DimensionStyleNameIndex { get; set; }

        /// <summary>The end points of the referenced edges (the kernel's; none here, so false).</summary>
        public bool GetEdgeEndPoints(ref System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Math.Point3d> points)
        {
            return false;
        }

        /// <summary>The end points of the line the text sits on: the text point both.</summary>
        public void TextLineEndPoints(ref Autodesk.Catalyst.Components.Core.Math.Point3d point1, ref Autodesk.Catalyst.Components.Core.Math.Point3d point2)
        {
            point1 = point2 = PointOnDimension;
        }

        /// <summary>The point of the dimension that stays put for a cursor point, and whether that is its start
        /// (the kernel measures the references; none here, so false).</summary>
        public bool GetMarkPositionFromCursorPoint(System.Drawing.Point cursorPoint, ref bool groundStart, ref Autodesk.Catalyst.Components.Core.Math.Point3d markPosition)
        {
            return false;
        }

        /// <summary>Keeps the referenced edges as they are before an edit (the kernel's).</summary>
        public void CacheOriginalEdgesInfo()
        {
        }

        public void CacheIndicatorEdgeInfo()
        {
        }

        /// <summary>True when the referenced edges lie on a free-form surface (the kernel's; none here).</summary>
        public bool AreRefEdgesOnSurface()
        {
            return false;
        }

        /// <summary>True while the dimension has references.</summary>
        public bool AreReferencesValid()
        {
            return mReferencedEdges.Count > 0;
        }

        /// <summary>True when all references are on one component (the stand-in's dimensions have one).</summary>
        public bool RefsOnSameComponent()
        {
            return true;
        }
    }
}
