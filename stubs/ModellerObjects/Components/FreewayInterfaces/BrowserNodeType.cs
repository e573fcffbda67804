// Stand-in for the modeller's interfaces: the kind of browser node a browsable object asks for
// (IFreewayBrowserObject.BrowserNodeType); the browser makes the node of that kind.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public enum BrowserNodeType
    {
        Component,
        Body,
        Solid,
        Quilt,
        BodyGroup,
        Mesh,
        Sketch,
        SketchGroup,
        Feature,
        FeatureGroup,
        FaceCount,
        FaceSet,
        PatternOccurrence,
        OriginFolder,
        OriginWorkPlane,
        OriginWorkAxis,
        OriginWorkPoint,
        WorkPlane,
        WorkAxis,
        WorkPoint,
        AnnotationPlane,
        AnnotationPlaneGroup,
        AssyConstraint,
        AssyConstraintsFolder,
        Canvas,
        Canvases,
        RelationshipsGroup,
        Relationship,
        SurfaceGroup,
        Surfaces,
        NamedView,
        NamedViewsGroup,
        SectionPlane,
        Folder,
    }
}
