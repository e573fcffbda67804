namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Manager 
{
    /// <summary>
    /// Marking Glyph In Progress
    /// </summary>
    // represents what the entity is so that the
    // freewayglyphs can display stuff accordingly
    internal enum EntityType : int
    {
        /// <summary>
        /// Members take the int values 0 upward in declaration order, so inserting or reordering
        /// members changes the number of every member after it; None is last.
        /// </summary>
        Face,
        PlanarFace,
        CylindricalConicalFace,
        Profile,
        Edge,
        WorkPlane,
        SketchGrid,
        SketchGridPreviewLocked,
        SketchGridPreviewUnLocked,
        SketchGeometry,
        SurfaceEdge,
        SurfaceFace,
        SurfacePlanarFace,
        SurfaceBody,
        Body,
        ComponentInstance,
        AssyConstraint,
        MeshBody,
        None
    }
}
