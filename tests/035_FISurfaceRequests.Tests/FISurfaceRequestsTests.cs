using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FISurfaceRequestsTests
{
    private static FreewayDocument NewDocument()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        return new FreewayDocument();
    }

    [Fact]
    public void ChangeGroup_MovesTheBodyToTheOtherGroup()
    {
        var doc = NewDocument();
        var component = new FreewayComponent(doc);
        var body = new FreewayBody(component.Bodies);
        var from = new FreewaySurfaceGroup(component);
        var to = new FreewaySurfaceGroup(component);
        from.Add(body, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None);
        var status = new FreewayStatus();

        doc.ProcessChangeRequest(new FIChangeGroupRequest(doc, component, body, from, to), ref status);

        Assert.Empty(from.Bodies);
        Assert.Same(body, to.Bodies.Single());
    }

    [Fact]
    public void SurfacePatchFeature_IsAddedWithoutFaces_TheNamingManagerFindsNoneOfTheBody()
    {
        // The faces a feature made are found by 036's naming manager (native stand-in): the kernel holds no
        // entity with the body's tag, so the patch feature is added to the component with no faces.
        var doc = NewDocument();
        var component = new FreewayComponent(doc);
        var request = new FISurfacePatchRequest(doc, component, false);
        request.AddBody(new TagIdType(1, 1), new FreewayBody(component.Bodies));

        request.UpdateFeatures();

        var feature = Assert.IsType<FreewaySurfacePatchFeature>(component.Features.Cast<object>().Single());
        Assert.Empty(feature.Faces);
    }

    [Fact]
    public void SurfTrimPreview_WithPlaneTool_StopsAtTheKernelWithNoBlankError()
    {
        var doc = NewDocument();
        var component = new FreewayComponent(doc);
        var request = new FISurfTrimRequest(doc, component, true);
        request.SetToolWorkplane(new BoundedPlane(Point3d.kOrigin, Vector3d.kAxisZ), new FreewayOccurrencePath());
        request.ComputeFirstStep = true;
        var previews = new FreewayPreviewBodies();

        FreewayStatusCode code = request.CreatePreviewToolBody(previews);

        Assert.Equal(FreewayStatusCodes.FWY_ERROR_SURF_TRIM_NO_BLANK, code.Message);
        Assert.Equal(0, previews.Count);
    }

    [Fact]
    public void Boundary_BecomesMixed_WhenACurveFollowsEdges()
    {
        var boundary = new FIBoundary();
        boundary.AddBoundarySegment(new FIEdgeBoundarySegment());
        Assert.Equal(FIBoundaryType.eEdgeBoundary, boundary.BoundaryType);

        boundary.AddBoundarySegment(new FICurveBoundarySegment());

        Assert.Equal(FIBoundaryType.eEdgeCurveMixBoundary, boundary.BoundaryType);
        Assert.Equal(2, boundary.BoundarySegments.Count);
    }
}
