using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FIConstraintRequestsTests
{
    readonly FreewayDocument doc;
    readonly FreewayComponent root;

    public FIConstraintRequestsTests()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        doc = new FreewayDocument();
        root = new FreewayComponent(doc);
        doc.RootComponent = root;
        doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        doc.ActiveModelSheet = doc.Sheet3D;
    }

    FreewayTrackWorkGeometry Plane()
    {
        return new FreewayTrackWorkGeometry(new FreewayWorkPlane(root, null), new FreewayOccurrencePath());
    }

    [Fact]
    public void Edit_RecordsBeforeAndAfter_UndoAndRedoRewriteTheLiveConstraint()
    {
        FreewayTrackWorkGeometry a = Plane(), b = Plane(), c = Plane(), d = Plane();
        FreewayAssyData before = new FreewayAssyData(), after = new FreewayAssyData { SnapSelection = true };
        var live = new FreewayAssyConstraint(a, b, before, root);
        root.AssyConstraints.AddAssyConstraint(live, false);
        var original = new FreewayAssyConstraint(a, b, before, root); // the interactor's copy before the edit
        live.FreewayTrackGeometry1 = c;
        live.FreewayTrackGeometry2 = d;
        live.FreewayAssyData = after;
        live.UsePickPoints = true;

        var request = new FIEditConstraintRequest(doc, root, original, c, d, after, false);
        request.SetConstraintToEdit(live);
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(request, ref status);
        Assert.True(status.IsOK());
        Transaction record = Application.ApplicationInstance.TransactionManager.UndoItems.PeekClosest();

        record.Undo();
        Assert.Same(a, live.FreewayTrackGeometry1);
        Assert.Same(b, live.FreewayTrackGeometry2);
        Assert.Same(before, live.FreewayAssyData);
        Assert.False(live.UsePickPoints);
        record.Redo();
        Assert.Same(c, live.FreewayTrackGeometry1);
        Assert.Same(after, live.FreewayAssyData);
        Assert.True(live.UsePickPoints);
        Assert.Equal(new[] { live }, root.AssyConstraints);
    }

    [Fact]
    public void Suppress_TogglesTheConstraint_AndSolves()
    {
        var constraint = new FreewayAssyConstraint(Plane(), Plane(), new FreewayAssyData(), root);
        root.AssyConstraints.AddAssyConstraint(constraint, false);
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FISuppressConstraintRequest(doc, root, constraint), ref status);
        Assert.True(constraint.IsSuppressed());
        doc.ProcessChangeRequest(new FISuppressConstraintRequest(doc, root, constraint, false), ref status);
        Assert.False(constraint.IsSuppressed());
        Assert.True(status.IsOK());
    }
}
