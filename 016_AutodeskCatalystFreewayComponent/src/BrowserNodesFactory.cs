using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Makes the browser node of the kind a browsable object asks for.
    /// </summary>
    public static class BrowserNodesFactory
    {
        public static BrowserNode Create(BrowserNodeType type, BrowserTree browser, string caption, PathedObject po)
        {
            switch (type)
            {
                case BrowserNodeType.Component: return new BrowserComponentNode(browser, caption, po);
                case BrowserNodeType.Body: return new BrowserBodyNode(browser, po);
                case BrowserNodeType.Solid: return new BrowserSolidNode(browser, po);
                case BrowserNodeType.Quilt: return new BrowserQuiltNode(browser, po);
                case BrowserNodeType.BodyGroup: return new BrowserBodyGroupNode(browser, po);
                case BrowserNodeType.Mesh: return new BrowserMeshNode(browser, po);
                case BrowserNodeType.Sketch: return new BrowserSketchNode(browser, po);
                case BrowserNodeType.SketchGroup: return new BrowserSketchGroupNode(browser, po);
                case BrowserNodeType.Feature: return new BrowserFeatureNode(browser, po);
                case BrowserNodeType.FeatureGroup: return new BrowserFeatureGroupNode(browser, po);
                case BrowserNodeType.FaceCount: return new BrowserFaceCountNode(browser, po);
                case BrowserNodeType.FaceSet: return new BrowserFaceSetNode(browser, po);
                case BrowserNodeType.PatternOccurrence: return new BrowserPatternOccurrenceNode(browser, po);
                case BrowserNodeType.OriginFolder: return new BrowserOriginFolderNode(browser, po);
                case BrowserNodeType.OriginWorkPlane: return new BrowserOriginWorkPlaneNode(browser, po);
                case BrowserNodeType.OriginWorkAxis: return new BrowserOriginWorkAxisNode(browser, po);
                case BrowserNodeType.OriginWorkPoint: return new BrowserOriginWorkPointNode(browser, po);
                case BrowserNodeType.WorkPlane: return new BrowserWorkPlaneNode(browser, po);
                case BrowserNodeType.WorkAxis: return new BrowserWorkAxisNode(browser, po);
                case BrowserNodeType.WorkPoint: return new BrowserWorkPointNode(browser, po);
                case BrowserNodeType.AnnotationPlane: return new BrowserAnnotationPlaneNode(browser, po);
                case BrowserNodeType.AnnotationPlaneGroup: return new BrowserAnnotationPlaneGroupNode(browser, po);
                case BrowserNodeType.AssyConstraint: return new BrowserAssyConstraintNode(browser, po);
                case BrowserNodeType.AssyConstraintsFolder: return new BrowserAssyConstraintsFolderNode(browser, po);
                case BrowserNodeType.Canvas: return new BrowserCanvasNode(browser, po);
                case BrowserNodeType.Canvases: return new BrowserCanvasesNode(browser, po);
                case BrowserNodeType.RelationshipsGroup: return new BrowserRelationshipsGroupNode(browser, po);
                case BrowserNodeType.Relationship: return new BrowserRelationshipNode(browser, po);
                case BrowserNodeType.SurfaceGroup: return new BrowserSurfaceGroupNode(browser, po);
                case BrowserNodeType.Surfaces: return new BrowserSurfacesNode(browser, po);
                case BrowserNodeType.NamedView: return new BrowserNamedViewNode(browser, po);
                case BrowserNodeType.NamedViewsGroup: return new BrowserNamedViewsGroupNode(browser, po);
                case BrowserNodeType.SectionPlane: return new BrowserSectionPlaneNode(browser, po);
                case BrowserNodeType.Folder: return new FolderNode(browser, caption, po);
            }
            return null;
        }
    }
}
