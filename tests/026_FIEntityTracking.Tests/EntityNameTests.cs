using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Xunit;

public class EntityNameTests
{
    static FIBoundedFaceName Bounded(int p, int s, params int[] adjacentPrimaries)
    {
        var name = new FIBoundedFaceName(p, s);
        var faces = new List<FIAdjFaceName>();
        foreach (int a in adjacentPrimaries)
            faces.Add(new FIAdjFaceName(a, 0));
        name.SetFaceNames(faces);
        return name;
    }

    [Fact]
    public void Names_SavedAndLoaded_ComeBackAsTheSameKindAndTags()
    {
        var storage = new IntStorage();
        FIEntityName bounded = Bounded(120, 3, 140, 130);
        FIEntityTrackManager.Save(storage.Context, bounded);
        var edgeName = new FIEdgeName(301, 2);
        var vertex = new FIVertexName(601, 1);
        vertex.SetFaceNames(new List<FIAdjFaceName> { new FIAdjFaceName(130, 0) });
        edgeName.SetFaceNames(new List<FIAdjFaceName> { new FIAdjFaceName(140, 0) });
        edgeName.SetVertexNames(new List<FIVertexName> { vertex });
        FIEntityTrackManager.Save(storage.Context, edgeName);

        FIEntityName loaded = null;
        FIEntityTrackManager.Load(storage.Context, ref loaded);
        Assert.IsType<FIBoundedFaceName>(loaded);
        Assert.True(loaded.IsEqualTo(bounded));
        Assert.Equal(new[] { 140, 130 }, ((FIBoundedFaceName)loaded).GetFaceNames().ConvertAll(f => f.TagId().Primary())); // as sorted by SetFaceNames

        FIEntityName edge = null;
        FIEntityTrackManager.Load(storage.Context, ref edge);
        Assert.True(edge.IsEqualTo(edgeName));
        Assert.Equal(new TagIdType(601, 1), ((FIEdgeName)edge).GetVertexNames()[0].TagId());
        Assert.Empty(storage.Values);
    }

    [Fact]
    public void ObsoleteBlendFaceName_LoadsAsPlainFaceName()
    {
        var storage = new IntStorage();
        foreach (var v in new[] { new KeyValuePair<string, int>("NameType", (int)ENameType.eBlendFaceName),
                                  new KeyValuePair<string, int>("FaceNameP", 150), new KeyValuePair<string, int>("FaceNameS", 6),
                                  new KeyValuePair<string, int>("FaceCount", 0) })
            storage.Values.Enqueue(v);

        FIEntityName loaded = null;
        FIEntityTrackManager.Load(storage.Context, ref loaded);
        Assert.Equal(typeof(FIFaceName), loaded.GetType());
        Assert.Equal(new TagIdType(150, 6), ((FIFaceName)loaded).TagId());
    }

    [Fact]
    public void Names_OrderByTagsThenAdjacentFaces_AndEqualOnlyWithinTheirKind()
    {
        Assert.Equal(1, FIFaceName.Less(new FIFaceName(3, 9), new FIFaceName(4, 0)));
        Assert.Equal(1, FIFaceName.Less(new FIFaceName(4, 1), new FIFaceName(4, 2)));
        Assert.Equal(0, FIFaceName.Less(new FIFaceName(4, 2), new FIFaceName(4, 2)));
        Assert.False(new FIFaceName(4, 2).IsEqualTo(new FIEdgeName(4, 2)));
        Assert.False(new FIAdjFaceName(4, 2).IsEqualTo(new FIFaceName(4, 2)));

        Assert.Equal(1, FIBoundedFaceName.Less(Bounded(5, 0, 7), Bounded(5, 0, 7, 8)));
        Assert.Equal(1, FIBoundedFaceName.Less(Bounded(5, 0, 7, 8), Bounded(5, 0, 9, 7)));
        Assert.True(Bounded(5, 0, 8, 7).IsEqualTo(Bounded(5, 0, 7, 8)));
    }

    [Fact]
    public void Names_WithTheSameAdjacentFacesInAnotherOrder_AreEqual()
    {
        Assert.True(Bounded(5, 0, 9, 7, 8, 6).IsEqualTo(Bounded(5, 0, 6, 8, 7, 9)));

        var v1 = new FIVertexName(601, 1);
        var v2 = new FIVertexName(601, 1);
        v1.SetFaceNames(new List<FIAdjFaceName> { new FIAdjFaceName(9, 0), new FIAdjFaceName(7, 0), new FIAdjFaceName(8, 0), new FIAdjFaceName(6, 0) });
        v2.SetFaceNames(new List<FIAdjFaceName> { new FIAdjFaceName(6, 0), new FIAdjFaceName(8, 0), new FIAdjFaceName(7, 0), new FIAdjFaceName(9, 0) });
        Assert.True(v1.IsEqualTo(v2));
    }

    [Fact]
    public void Geometry_IntersectsLinesAndPlanes_ParallelOnesFail()
    {
        Geometry3d hit = null;
        var a = new Geometry3d(new LineSeg3d(new Point3d(-1, 0, 0), new Point3d(1, 0, 0)));
        var b = new Geometry3d(new LineSeg3d(new Point3d(0, -1, 0), new Point3d(0, 1, 0)));
        Assert.True(a.Intersect(b, ref hit));
        Assert.Equal(0.0, ((Point3d)hit.GeomEntity).distanceTo(new Point3d(0, 0, 0)), 9);

        var beyond = new Geometry3d(new LineSeg3d(new Point3d(5, -1, 0), new Point3d(5, 1, 0)));
        Assert.False(a.Intersect(beyond, ref hit));

        var xy = new Geometry3d(new Plane(new Point3d(0, 0, 2), new Vector3d(0, 0, 1)));
        var yz = new Geometry3d(new Plane(new Point3d(3, 0, 0), new Vector3d(1, 0, 0)));
        Assert.True(xy.Intersect(yz, ref hit));
        var line = (Line3d)hit.GeomEntity;
        Assert.Equal(0.0, line.pointOnLine.distanceTo(new Point3d(3, line.pointOnLine.y, 2)), 9);
        Assert.Equal(1.0, Math.Abs(line.direction.y), 9);
        // the line two planes share meets a third plane's line
        var xz = new Geometry3d(new Plane(new Point3d(0, 0, 0), new Vector3d(0, 1, 0)));
        Geometry3d other = null;
        Assert.True(xz.Intersect(yz, ref other));
        Geometry3d corner = null;
        Assert.True(hit.Intersect(other, ref corner));
        Assert.Equal(0.0, ((Point3d)corner.GeomEntity).distanceTo(new Point3d(3, 0, 2)), 9);

        Assert.False(xy.Intersect(new Geometry3d(new Plane(new Point3d(0, 0, 5), new Vector3d(0, 0, -1))), ref hit));
    }

    [Fact]
    public void TopologicalMatch_AsksTheNameManager_AFaceNoLongerThereMatchesNothing()
    {
        // 036's name manager holds no face with the tag (the kernel is not here): no candidate.
        var matcher = new FIFaceMatcher(new FIFaceName(120, 3), new FIMatchFilter());
        Assert.False(matcher.Match());
    }
}
