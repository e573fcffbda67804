using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FI3DADimensionRequestsTests
{
    // A modeller document on its 3-D sheet, in the running application (whose undo record the
    // requests' transactions join).
    static FreewayDocument Doc()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        doc.RootComponent = new FreewayComponent(doc);
        doc.Sheet3D = new FreewaySheet3D();
        doc.ActiveModelSheet = doc.Sheet3D;
        return doc;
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
    public void TwoCircleHeight_StopsAtTheKernel_WhichFindsNoCircularEdge()
    {
        FreewayDocument doc = Doc();
        var request = new FITwoCircleHeight3DACreateRequest(doc, doc.RootComponent, new BoundedPlane(Point3d.kOrigin, Vector3d.kAxisX, Vector3d.kAxisY),
            new Point(10, 10), new TagIdType(1, 0), new FreewayOccurrencePath(), new TagIdType(2, 0), new FreewayOccurrencePath(), false);
        FreewayStatus status;
        Run(doc, request, out status);
        Assert.Null(request.Get3DADimension());
        Assert.Empty(doc.RootComponent.AnnotationPlanes);
    }
}
