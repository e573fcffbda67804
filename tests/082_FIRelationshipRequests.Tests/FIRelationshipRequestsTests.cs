using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;

public class FIRelationshipRequestsTests
{
    private static FreewayDocument NewDocument()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        return new FreewayDocument();
    }

    [Fact]
    public void CoplanarRequest_AddsTheRelationshipOnItsFaces()
    {
        // Run as the modeller runs it (behind its start: 019's PostExecute reads the modeller's application),
        // on the root component of the start's new document.
        var doc = (FreewayDocument)ModellerStart.Run().Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        FreewayComponent component = doc.RootComponent;
        TagIdType face1 = new TagIdType(1, 1), face2 = new TagIdType(1, 2);
        var request = new FICoplanarRelationshipRequest(doc, component, 2.5, false);
        request.AddFace(face1, 0);
        request.AddFace(face2, 1);
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(request, ref status);

        Assert.True(status.IsOK());
        var rel = Assert.IsType<FreewayCoplanarRelationship>(component.Relationships.Cast<object>().Single());
        Assert.Same(rel, request.Relationship);
        Assert.Equal(new[] { face1, face2 }, rel.Entities);
        Assert.Equal(2.5, rel.Offset);
    }

    [Fact]
    public void ParallelRequest_AddsAParallelRelationshipOnItsFaces()
    {
        var doc = NewDocument();
        var component = new FreewayComponent(doc);
        TagIdType face1 = new TagIdType(1, 1), face2 = new TagIdType(1, 2);
        var request = new FIParallelRelationshipRequest(doc, component, false);
        request.AddFace(face1, 0);
        request.AddFace(face2, 1);
        var status = new FreewayStatus();
        request.Execute(ref status);

        var rel = Assert.IsType<FreewayParallelRelationship>(component.Relationships.Cast<object>().Single());
        Assert.Equal(new[] { face1, face2 }, rel.Entities);
    }

    [Fact]
    public void CreateRequestForDimension_MapsRadialDimToCylRadiusWithItsEdges()
    {
        var doc = NewDocument();
        var component = new FreewayComponent(doc);
        var dim = new Freeway3DAOneCircleRadialDim { ComponentDefinition = component };
        var edge = new TagIdType(3, 7);
        dim.ReferencedEdges.Add(edge);
        var status = new FreewayStatus();

        var request = BodyMod3DAUtil.GetCreateRelationshipRequest(dim, doc, 4.0, false, status);

        Assert.IsType<FI3DACylRadiusRelationshipRequest>(request);
        Assert.Equal(new[] { edge }, request.Edges);
        Assert.True(status.IsOK());
    }

    [Fact]
    public void CreateRequestForDimension_WithoutReferences_ReportsDimEditFailed()
    {
        var doc = NewDocument();
        var dim = new Freeway3DATwoLineLinearDim { ComponentDefinition = new FreewayComponent(doc) };
        var status = new FreewayStatus();

        BodyMod3DAUtil.GetCreateRelationshipRequest(dim, doc, 1.0, false, status);

        Assert.Equal(FreewayStatusCodes.FWY_ERROR_DIM_EDIT_FAILED, status.TopStatusString());
    }

    [Fact]
    public void EditRequestOnUnlockedDimension_LinksANewRelationshipToIt()
    {
        var doc = NewDocument();
        var component = new FreewayComponent(doc);
        doc.RootComponent = component;
        var dim = new Freeway3DAOneCircleDiameterDim { ComponentDefinition = component, Value = 6.0 };
        var edge = new TagIdType(2, 4);
        dim.ReferencedEdges.Add(edge);

        var request = BodyMod3DAUtil.GetEditRelationshipRequest(dim, doc, false);
        request.Status = new FreewayStatus();
        request.PreExecute();

        var rel = Assert.IsType<FreewayCylRadiusRelationship>(dim.Relationship);
        Assert.Same(dim, rel.Dimension);
        Assert.Equal(new[] { edge }, rel.Entities);
        Assert.Equal(6.0, rel.Size);
    }
}
