using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FIFeatureRequestsTests
{
    [Fact]
    public void CircularPattern_FullTurn_SpreadsTheCountOverTheCircle()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var body = new FreewayBody(component.Bodies);
        var request = new FICircularPatternCreationRequest(doc, component, false);
        request.AddTargetBody(new TagIdType(1, 1), body);
        request.AddPatternFace(new TagIdType(2, 1));
        request.SetNumberElements(4);
        request.SetTotalAngle(2.0 * Math.PI);
        request.AddSuppressedOccurrenceId(3);

        request.UpdateFeatures();

        var pattern = component.Features.OfType<FreewayCircularPatternFeature>().Single();
        Assert.Equal(Math.PI / 2.0, pattern.UnitAngle, 12);
        Assert.Equal(new[] { false, true }, pattern.Occurrences.Select(o => o.IsSuppressed));
    }

    [Fact]
    public void Patterns_EditedWithTheOriginalOccurrenceGone_GetANewOriginalOccurrence()
    {
        // a circular and a rectangular pattern whose occurrence maps no longer hold their original occurrence
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var body = new FreewayBody(component.Bodies);

        var circular = new FreewayCircularPatternFeature(component);
        component.AddFeature(circular);
        var request = new FICircularPatternCreationRequest(doc, component, false);
        request.SetEditingRequest(new FIPrepareForEditingRequest(doc, component, circular));
        request.AddTargetBody(new TagIdType(1, 1), body);
        request.AddPatternFace(new TagIdType(2, 1));
        request.SetNumberElements(4);
        request.SetTotalAngle(2.0 * Math.PI);
        request.UpdateFeatures();
        Assert.Single(circular.Occurrences);

        var rectangular = new FreewayRectangularPatternFeature(component);
        component.AddFeature(rectangular);
        var rectangularRequest = new FIRectangularPatternCreationRequest(doc, component, false);
        rectangularRequest.SetEditingRequest(new FIPrepareForEditingRequest(doc, component, rectangular));
        rectangularRequest.AddTargetBody(new TagIdType(1, 1), body);
        rectangularRequest.AddPatternFace(new TagIdType(2, 1));
        rectangularRequest.SetCountU(2);
        rectangularRequest.SetCountV(2);
        rectangularRequest.UpdateFeatures();
        Assert.Single(rectangular.Occurrences);
    }

    [Fact]
    public void LoftProfile_WithoutEdges_ClearsItsLists()
    {
        var faceIds = new List<TagIdType> { new TagIdType(2, 1) };
        var bodyIds = new List<TagIdType> { new TagIdType(1, 1) };
        var profile = new LoftProfile(new List<Face>(), faceIds, new Point3d(), new List<SketchCurve>(), new List<Body>(),
            bodyIds, new List<Matrix3d>(), 0, 1.0, 0.0, false, null);

        profile.Clear();

        Assert.Empty(faceIds);
        Assert.Empty(bodyIds);
    }
}
