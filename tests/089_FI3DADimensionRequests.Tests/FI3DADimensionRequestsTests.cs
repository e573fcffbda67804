using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FI3DADimensionRequestsTests
{
    // The modeller's start (behind its time-out check, ../ModellerStart.cs) with the display plug-in, and its new
    // document on its 3-D sheet (the requests' transactions join the application's undo record).
    static FreewayDocument Doc()
    {
        return (FreewayDocument)ModellerStart.Run(typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location)
            .Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    // Runs the request; the transactions it recorded, in order.
    static MultiTransaction Run(FreewayDocument doc, FIRequest request, out FreewayStatus status)
    {
        status = new FreewayStatus();
        doc.ProcessChangeRequest(request, ref status);
        return (MultiTransaction)Application.ApplicationInstance.TransactionManager.UndoItems.PeekClosest();
    }

    [Fact]
    public void Precision_IsSetInTheDrawingsStyle_AndItsTransactionPutsTheOldOneBack()
    {
        FreewayDocument doc = Doc();
        int old = FIDwgUtil.GetStylePrecision(false);
        FreewayStatus status;
        MultiTransaction record = Run(doc, new FI3DADimensionPrecisionRequest(doc, doc.RootComponent, old + 1, old, false, false), out status);
        Assert.True(status.IsOK());
        Assert.Equal(old + 1, FIDwgUtil.GetStylePrecision(false));
        // Then the drawing's own undo record (its native half is lost).
        Assert.IsType<FIRealDWGTransaction>(record.Transactions[1]);

        record.Transactions[0].Undo();
        Assert.Equal(old, FIDwgUtil.GetStylePrecision(false));
        record.Transactions[0].Redo();
        Assert.Equal(old + 1, FIDwgUtil.GetStylePrecision(false));
    }

    [Fact]
    public void RepositionText_MovesItToTheCursor_UndoPutsItBack()
    {
        FreewayDocument doc = Doc();
        var dimension = new Freeway3DADimension { PointOnDimension = new Point3d(1, 1, 0) };
        FreewayStatus status;
        MultiTransaction record = Run(doc, new FIReposition3DADimensionRequest(doc, doc.RootComponent, dimension, true,
            new Point3d(5, 2, 0), new Point3d(1, 1, 0), false), out status);
        Assert.True(dimension.PointOnDimension.isEqualTo(new Point3d(5, 2, 0)));

        var move = Assert.IsType<FIRepositionTransaction>(record.Transactions[0]);
        move.Undo();
        Assert.True(dimension.PointOnDimension.isEqualTo(new Point3d(1, 1, 0)));
    }

    [Fact]
    public void UpdateRequests_MoveTheTextOfTheDimensionNamed_UnderTheCursorOnItsPlane()
    {
        FreewayDocument doc = Doc();
        FreewayComponent c = doc.RootComponent;
        var plane = new FreewayAnnotationPlane { Location = new BoundedPlane(Point3d.kOrigin, Vector3d.kAxisX, Vector3d.kAxisY) };
        var other = new Freeway3DADimension { AnnotationPlane = plane, PointOnDimension = new Point3d(9, 9, 0) };
        // the cursor at the middle of the view, which looks down on the plane's origin
        var at = new Point(160, 120);
        foreach (Func<Freeway3DADimension, FIBaseDimensionRequest> update in new Func<Freeway3DADimension, FIBaseDimensionRequest>[] {
            d => new FIOneLineLinear3DAUpdateRequest(doc, c, d, at, false), d => new FIOneCircleDiameter3DAUpdateRequest(doc, c, d, at, false),
            d => new FIOneCircleRadial3DAUpdateRequest(doc, c, d, at, false), d => new FITwoLineLinear3DAUpdateRequest(doc, c, d, at, false),
            d => new FITwoLineAngular3DAUpdateRequest(doc, c, d, at, false), d => new FILineCircleLinear3DAUpdateRequest(doc, c, d, at, false),
            d => new FITwoCircleLinear3DAUpdateRequest(doc, c, d, at, false), d => new FITwoConcentricCircleLinear3DAUpdateRequest(doc, c, d, at, false),
            d => new FITwoCircleHeight3DAUpdateRequest(doc, c, d, at, false) })
        {
            var dimension = new Freeway3DADimension { AnnotationPlane = plane, PointOnDimension = new Point3d(9, 9, 0) };
            FreewayStatus status;
            Run(doc, update(dimension), out status);
            Assert.True(dimension.PointOnDimension.distanceTo(Point3d.kOrigin) < 0.01);
        }
        Assert.True(other.PointOnDimension.isEqualTo(new Point3d(9, 9, 0)));
    }
}
