// Stand-in for the modeller's object model: a 3-D annotation dimension. Its value and graphics
// come from the modelling kernel, which is not here, so refreshing it changes nothing.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DADimension
    {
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
    }
}
