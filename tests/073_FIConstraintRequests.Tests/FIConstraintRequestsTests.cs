using Autodesk.Catalyst.Components.Core.Utility;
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
    public void Add_PutsTheConstraintInTheCommonParent_WithThePathsBelowIt_ThenSolves_NothingMoves()
    {
        // the model's instance places root, which places two parts, each with a work plane
        FreewayComponentInstance top = (FreewayComponentInstance)doc.Sheet3D.Model.ComponentInstance;
        FreewayComponent partA = new FreewayComponent(doc), partB = new FreewayComponent(doc);
        var a1 = new FreewayComponentInstance { Child = partA, Parent = root };
        var b1 = new FreewayComponentInstance { Child = partB, Parent = root };
        root.ReferencedComponentInstances.Add(a1);
        root.ReferencedComponentInstances.Add(b1);
        var planeA = new FreewayWorkPlane(partA, null);
        var planeB = new FreewayWorkPlane(partB, null);
        partA.WorkFeatures.Add(planeA);
        partB.WorkFeatures.Add(planeB);
        var plane1 = new FreewayTrackWorkGeometry(planeA, new FreewayOccurrencePath());
        var plane2 = new FreewayTrackWorkGeometry(planeB, new FreewayOccurrencePath());
        var data = new FreewayAssyData();

        var request = new FIAddConstraintRequest(doc, root, plane1, plane2, data, false);
        request.SetFullOccPaths(new FreewayOccurrencePath(new PathedObject(new object[] { top, a1 })), new FreewayOccurrencePath(new PathedObject(new object[] { top, b1 })));
        var status = new FreewayStatus();
        var placedA = new Autodesk.Catalyst.Components.Core.Math.Matrix3d(new Autodesk.Catalyst.Components.Core.Math.Point3d(5, 0, 0));
        a1.ChildToParentTransform = placedA;
        // the solve with the new constraint goes to 018's native solver stand-in: it converges, no body moves
        doc.ProcessChangeRequest(request, ref status);
        Assert.True(status.IsOK());
        Assert.True(placedA.isEqual(a1.ChildToParentTransform));

        FreewayAssyConstraint made = request.GetCreatedConstraint();
        Assert.True(made.GetValidity());
        Assert.Equal(new[] { made }, root.AssyConstraints);
        Assert.Same(root, made.ParentComponent);
        Assert.Same(plane1, made.FreewayTrackGeometry1);
        Assert.Same(data, made.FreewayAssyData);
        Assert.Equal(1, made.FreewayTrackGeometry1.OccurrencePath.Length);
        Assert.Same(a1, made.FreewayTrackGeometry1.OccurrencePath[0]);
        Assert.Same(b1, made.FreewayTrackGeometry2.OccurrencePath[0]);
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
