using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class ComponentUtilTests
{
    static readonly FreewayDocument Doc = new FreewayDocument();

    static FreewayBody AddBody(FreewayComponent component, int tag)
    {
        var body = new FreewayBody(component.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(tag, 0)) };
        component.Bodies.Add(body);
        return body;
    }

    static FreewayComponentInstance Place(FreewayComponent parent, FreewayComponent child, bool grounded = false)
    {
        var instance = new FreewayComponentInstance { Child = child, Grounded = grounded };
        parent.ReferencedComponentInstances.Add(instance);
        return instance;
    }

    [Fact]
    public void Bodies_CollectedDepthFirst_SharedDefinitionsOnce()
    {
        // a body added to a component is told of by the modeller's body plug-in (126): the modeller's start, behind its
        // time-out check (../ModellerStart.cs)
        ModellerStart.Run();
        FreewayComponent root = new FreewayComponent(Doc), part = new FreewayComponent(Doc);
        FreewayBody rootBody = AddBody(root, 1), partBody = AddBody(part, 2);
        Place(root, part);
        Place(root, part); // the same part placed twice

        int components = 0, bodies = 0;
        var list = new List<FreewayBody>();
        ComponentUtil.RecursivelyCollectAllDocumentBodies(root, ref components, ref bodies, ref list);
        Assert.Equal(new[] { partBody, rootBody }, list);
        Assert.Equal(2, components);
        Assert.Equal(2, bodies);

        var instanceBodies = new List<FreewayBody>();
        var ids = new List<TagIdType>();
        ComponentUtil.RecursivelyCollectAllBodiesAndIDs(new FreewayComponentInstance { Child = root }, ref instanceBodies, ref ids);
        Assert.Equal(new[] { "[1.0]", "[2.0]", "[2.0]" }, ids.ConvertAll(id => id.ToString()));
    }

    [Fact]
    public void Extent_HoldsAPartTwoTurnedLevelsDown_WhereItSits()
    {
        // as 042's slicer sizes its capping box: the root's definition, the identity, the extent seeded at the origin
        ModellerStart.Run();
        FreewayComponent root = new FreewayComponent(Doc), c = new FreewayComponent(Doc), a = new FreewayComponent(Doc), p = new FreewayComponent(Doc);
        AddBody(p, 3);
        Matrix3d Turned(Vector3d axis, Point3d at) { var m = new Matrix3d(); m.setRotation(Point3d.kOrigin, axis, System.Math.PI / 2); m.setTranslation(at); return m; }
        Place(root, c).ChildToParentTransform = Turned(Vector3d.kAxisZ, new Point3d(0, 0, 5));
        Place(c, a).ChildToParentTransform = Turned(Vector3d.kAxisX, new Point3d(10, 0, 0));
        Place(a, p).ChildToParentTransform = new Matrix3d(new Point3d(0, 2, 0)); // P:1 sits at (0,10,7)

        Point3d min = Point3d.kOrigin, max = Point3d.kOrigin;
        ComponentUtil.RecursivelyGetComponentExtent(root, Matrix3d.Identity, ref min, ref max);
        Assert.True(min.isEqualTo(Point3d.kOrigin) && max.isEqualTo(new Point3d(0, 10, 7)), $"({min.x}, {min.y}, {min.z}) ({max.x}, {max.y}, {max.z})");
    }

    [Fact]
    public void SolveNeeded_OnlyForRelationshipsOrUpdateFeatures_AnywhereBelowTheRoot()
    {
        FreewayComponent root = new FreewayComponent(Doc), part = new FreewayComponent(Doc);
        Place(root, part);
        Doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root } };
        Assert.False(ComponentUtil.IsSolveNeeded(Doc));

        part.Features.Add(new FreewayFeature { FeatureType = FreewayFeatureType.kRotationalUpdateFeature });
        Assert.False(ComponentUtil.IsSolveNeeded(root));
        Assert.True(ComponentUtil.IsSolveNeeded(Doc));
    }

    [Fact]
    public void LowestUngroundedPath_DropsGroundedInstancesFromTheDeepEnd()
    {
        FreewayComponent root = new FreewayComponent(Doc), a = new FreewayComponent(Doc), b = new FreewayComponent(Doc);
        ComponentInstance top = new ComponentInstance { Child = root };
        var path = new FreewayOccurrencePath();
        path.Push(top);
        path.Push(Place(root, a));
        path.Push(Place(a, b, grounded: true));

        FreewayOccurrencePath lowest = ComponentUtil.GetLowestUngroundedOccPath(path);
        Assert.Equal(2, lowest.Length);
        Assert.Equal(3, path.Length);
    }

    [Fact]
    public void InterferenceCandidates_TouchingBoxesCountOnlyWhenNotRegular()
    {
        InterferenceObjectActor Box(double x0, double x1)
        {
            var actor = new InterferenceObjectActor(null, new Matrix3d(), new FreewayOccurrencePath());
            actor.OrthoBoundingBlock = new BoundBlock3d(new Point3d(x0, 0, 0), new Vector3d(x1 - x0, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1));
            return actor;
        }
        Assert.True(InterferenceObjectActor.CanIntersect(Box(0, 2), Box(1, 3), true));
        Assert.False(InterferenceObjectActor.CanIntersect(Box(0, 1), Box(1, 2), true));
        Assert.True(InterferenceObjectActor.CanIntersect(Box(0, 1), Box(1, 2), false));
        Assert.False(InterferenceObjectActor.CanIntersect(Box(0, 1), Box(2, 3), false));
    }
}
