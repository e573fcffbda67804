using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FIWorkGeometryRequestsTests
{
    // A modeller document on its 3-D sheet, in the running application (whose undo record the
    // requests' transactions join).
    static FreewayDocument Doc(out FreewayComponent root)
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        root = new FreewayComponent(doc);
        doc.RootComponent = root;
        doc.Sheet3D = new FreewaySheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        doc.ActiveModelSheet = doc.Sheet3D;
        return doc;
    }

    static Transaction Run(FreewayDocument doc, FIRequest request)
    {
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(request, ref status);
        Assert.True(status.IsOK());
        return Application.ApplicationInstance.TransactionManager.UndoItems.PeekClosest();
    }

    static FreewayWorkPlane Plane(FreewayComponent root, Point3d at, Vector3d u, Vector3d v)
    {
        return new FreewayWorkPlane(root, new BoundedPlane(at, u, v));
    }

    static T Single<T>(FreewayComponent root)
    {
        var found = new List<T>();
        foreach (object feature in root.WorkFeatures)
            if (feature is T)
                found.Add((T)feature);
        return Assert.Single(found);
    }

    [Fact]
    public void ThreePlanesWorkPoint_AddsThePointTheyShare_UndoRemovesIt()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var planes = new List<PathedObject>
        {
            new PathedObject(Plane(root, new Point3d(1, 0, 0), Vector3d.kAxisY, Vector3d.kAxisZ)),
            new PathedObject(Plane(root, new Point3d(0, 2, 0), Vector3d.kAxisZ, Vector3d.kAxisX)),
            new PathedObject(Plane(root, new Point3d(0, 0, 3), Vector3d.kAxisX, Vector3d.kAxisY)),
        };

        Transaction record = Run(doc, new FIThreePlanesWorkPointRequest(doc, root, new List<PathedObject>(), planes));
        FreewayWorkPoint point = Single<FreewayWorkPoint>(root);
        Assert.True(point.Location.isEqualTo(new Point3d(1, 2, 3)));
        record.Undo();
        Assert.False(root.WorkFeatures.Find(point));
    }

    [Fact]
    public void ThreePlanesWorkPoint_ParallelPlanes_AddNoPoint()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var planes = new List<PathedObject>
        {
            new PathedObject(Plane(root, new Point3d(1, 0, 0), Vector3d.kAxisY, Vector3d.kAxisZ)),
            new PathedObject(Plane(root, new Point3d(4, 0, 0), Vector3d.kAxisY, Vector3d.kAxisZ)),
            new PathedObject(Plane(root, new Point3d(0, 0, 3), Vector3d.kAxisX, Vector3d.kAxisY)),
        };
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FIThreePlanesWorkPointRequest(doc, root, new List<PathedObject>(), planes), ref status);
        Assert.Empty(root.WorkFeatures);
    }

    [Fact]
    public void ThreePlanesWorkPoint_ParallelPlanes_InATurnedActiveComponent_AddNoPoint()
    {
        // the active component is placed turned 90 degrees about z: the "no point" marker stays one
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var turn = new Matrix3d();
        turn.setRotation(Point3d.kOrigin, Vector3d.kAxisZ, System.Math.PI / 2);
        var c1 = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root, ChildToParentTransform = turn };
        root.ReferencedComponentInstances.Add(c1);
        doc.Sheet3D.Freeway3DCreationContext.ActiveOccurrencePath = new FreewayOccurrencePath(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, c1 }));
        var planes = new List<PathedObject>
        {
            new PathedObject(Plane(root, new Point3d(1, 0, 0), Vector3d.kAxisY, Vector3d.kAxisZ)),
            new PathedObject(Plane(root, new Point3d(4, 0, 0), Vector3d.kAxisY, Vector3d.kAxisZ)),
            new PathedObject(Plane(root, new Point3d(0, 0, 3), Vector3d.kAxisX, Vector3d.kAxisY)),
        };
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FIThreePlanesWorkPointRequest(doc, root, new List<PathedObject>(), planes), ref status);
        Assert.Empty(root.WorkFeatures);
    }

    [Fact]
    public void ThreePointsWorkPlane_AddsThePlaneThroughThem()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var points = new List<PathedObject>
        {
            new PathedObject(new FreewayWorkPoint(root, new Point3d(0, 0, 2))),
            new PathedObject(new FreewayWorkPoint(root, new Point3d(1, 0, 2))),
            new PathedObject(new FreewayWorkPoint(root, new Point3d(0, 1, 2))),
        };

        Run(doc, new FIThreePointsWorkPlaneRequest(doc, root, points, new List<PathedObject>(), new List<PathedObject>()));
        BoundedPlane plane = Single<FreewayWorkPlane>(root).Location;
        Assert.True(plane.normal.isEqualTo(Vector3d.kAxisZ) || plane.normal.isEqualTo(-Vector3d.kAxisZ));
        Assert.Equal(2, plane.pointOnPlane.z, 9);
    }

    [Fact]
    public void ThreePointsWorkPlane_PointsInDifferentOccurrences_PlaneGoesThroughEachWherePlaced()
    {
        // two points on the root at z = 0 and one on a component placed 5 up: (0,1,0) there is (0,1,5)
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var c = new FreewayComponent(doc);
        var c1 = new FreewayComponentInstance { Child = c, Parent = root, ChildToParentTransform = new Matrix3d(new Point3d(0, 0, 5)) };
        root.ReferencedComponentInstances.Add(c1);
        var points = new List<PathedObject>
        {
            new PathedObject(new FreewayWorkPoint(root, new Point3d(0, 0, 0))),
            new PathedObject(new FreewayWorkPoint(root, new Point3d(1, 0, 0))),
            new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, c1, new FreewayWorkPoint(c, new Point3d(0, 1, 0)) }),
        };

        Run(doc, new FIThreePointsWorkPlaneRequest(doc, root, points, new List<PathedObject>(), new List<PathedObject>()));
        BoundedPlane plane = Single<FreewayWorkPlane>(root).Location;
        foreach (Point3d at in new[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(0, 1, 5) })
            Assert.Equal(0, new Vector3d(plane.pointOnPlane, at).dotProduct(plane.normal), 9);
    }

    [Fact]
    public void TwoEdgesWorkPoint_OneSketchLineOnly_AddsNoPoint()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var sketch = new Sketch(new Sketches(), 0);
        var line = new SketchLine(new SketchPoint(new Point3d(0, 0, 0), sketch), new SketchPoint(new Point3d(1, 0, 0), sketch));

        Run(doc, new FITwoEdgesWorkPointRequest(doc, root, new List<PathedObject>(), new List<PathedObject> { new PathedObject(line) }));
        Assert.Empty(root.WorkFeatures);
    }

    [Fact]
    public void EdgeWorkAxis_ClosedEllipseAndCircle_AxisForTheCircleOnly()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var sketch = new Sketch(new Sketches(), 0);
        var ellipse = new SketchEllipArc(new SketchPoint(new Point3d(0, 0, 0), sketch), new Vector3d(2, 0, 0), new Vector3d(0, 1, 0));
        var circle = new SketchCircArc(new SketchPoint(new Point3d(5, 0, 0), sketch), Vector3d.kAxisZ, 1.0);

        Run(doc, new FIEdgeWorkAxisRequest(doc, root, new List<PathedObject>(), new List<PathedObject> { new PathedObject(ellipse), new PathedObject(circle) }));
        Line3d axis = Single<FreewayWorkAxis>(root).Location;
        Assert.Equal(0, axis.direction.crossProduct(Vector3d.kAxisZ).length(), 9);
        Assert.True(axis.pointOnLine.isEqualTo(new Point3d(5, 0, 0)));
    }

    [Fact]
    public void MoveWorkPlane_MovesThenScales_UndoPutsItBack()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        FreewayWorkPlane plane = Plane(root, new Point3d(1, 1, 0), Vector3d.kAxisX, Vector3d.kAxisY);
        var shift = new Matrix3d();
        shift.setTranslation(new Vector3d(0, 0, 5));

        Transaction record = Run(doc, new FIMoveWorkPlaneRequest(doc, root, new List<FreewayWorkPlane> { plane }, shift, false));
        Assert.True(plane.Location.pointOnPlane.isEqualTo(new Point3d(1, 1, 5)));
        record.Undo();
        Assert.True(plane.Location.pointOnPlane.isEqualTo(new Point3d(1, 1, 0)));

        Run(doc, new FIMoveWorkPlaneRequest(doc, root, new List<FreewayWorkPlane> { plane }, Point3d.kOrigin, 2.0, false));
        Assert.True(plane.Location.pointOnPlane.isEqualTo(new Point3d(2, 2, 0)));
        Assert.Equal(2.0, plane.Location.directionU.length(), 9);
    }

    [Fact]
    public void TwoAxisPlaneAndFaceAxisPoint_OnAPartInATurnedComponent_ComeOutWhereThePartIsInTheWorld()
    {
        // the modeller's start (../ModellerStart.cs) and its new document: C:1 turned 90 degrees about z at (0,0,5)
        // holds A:2 at (10,0,0); picked on A:2 are work axes along A's x and z and a work plane at A's z = 2
        var app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var root = (FreewayComponent)doc.RootComponent;
        var a = new FreewayComponent(doc);
        var c = new FreewayComponent(doc);
        var a2 = new FreewayComponentInstance { Child = a, Parent = c, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) };
        c.ReferencedComponentInstances.Add(a2);
        var turn = new Matrix3d();
        turn.setRotation(Point3d.kOrigin, Vector3d.kAxisZ, System.Math.PI / 2);
        turn.setTranslation(new Point3d(0, 0, 5));
        var c1 = new FreewayComponentInstance { Child = c, Parent = root, ChildToParentTransform = turn };
        root.ReferencedComponentInstances.Add(c1);
        System.Func<object, PathedObject> onA2 = o => new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, c1, a2, o });
        PathedObject alongX = onA2(new FreewayWorkAxis(a, new Line3d(Point3d.kOrigin, Vector3d.kAxisX)));
        PathedObject alongZ = onA2(new FreewayWorkAxis(a, new Line3d(Point3d.kOrigin, Vector3d.kAxisZ)));
        var none = new List<PathedObject>();

        // the plane through the two axes: x = 0 through (0,10,5)
        Run(doc, new FITwoAxisWorkPlaneRequest(doc, root, new List<PathedObject> { alongX, alongZ }, none, none));
        BoundedPlane plane = Single<FreewayWorkPlane>(root).Location;
        Assert.Equal(0, plane.normal.crossProduct(Vector3d.kAxisX).length(), 9);
        Assert.Equal(0, new Vector3d(plane.pointOnPlane, new Point3d(0, 10, 5)).dotProduct(plane.normal), 9);

        // the point where the z axis meets the plane at A's z = 2: (0,10,7)
        PathedObject atTwo = onA2(Plane(a, new Point3d(0, 0, 2), Vector3d.kAxisX, Vector3d.kAxisY));
        Run(doc, new FIFaceAxisWorkPointRequest(doc, root, none, new List<PathedObject> { atTwo }, new List<PathedObject> { alongZ }, none));
        Assert.True(Single<FreewayWorkPoint>(root).Location.isEqualTo(new Point3d(0, 10, 7)));
    }
}
