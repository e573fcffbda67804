using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Profiles.PlugIn;
using Xunit;
using Path = Autodesk.Catalyst.Components.Profiles.Objects.Path;

public class ProfileTests
{
    static readonly IStorageProvider NoStorage = null;

    static Path MakePath(params Entity2d[] entities)
    {
        var path = new Path(NoStorage);
        foreach (var e in entities)
            path.AddEntity(e);
        return path;
    }

    [Fact]
    public void PlugIn_ActivatedByHost_RegistersItsTypes()
    {
        string dll = typeof(Profile).Assembly.Location;
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, PlugInHost.Program.Main(new[] { dll })); }
        finally { Console.SetOut(console); }
        Assert.Contains("registered factory cef0e574-f574-4c1a-aba5-85a85b9b0e8d: Profile, Paths, Path", output.ToString());
        Assert.IsType<Path>(Factory.Instance.Create(Factory.Instance.RegisteredTypes[2], null));
    }

    [Fact]
    public void Square_FromUnorderedPaths_IsChainedFilledAndTextured()
    {
        Point2d a = new Point2d(-1, -1), b = new Point2d(1, -1), c = new Point2d(1, 1), d = new Point2d(-1, 1);
        var profile = new Profile(NoStorage) { FilledStyle = FilledStyle.Filled, CircumscribedBoundingBox = new Size(4, 4) };
        profile.AddPath(MakePath(new LineSeg2d(a, b), new LineSeg2d(c, d)));
        var second = MakePath(new LineSeg2d(b, c), new LineSeg2d(d, a));
        profile.AddPath(second);

        List<Point2d> points, texCoord;
        List<List<int>> strips;
        List<int> triangles;
        Assert.True(profile.GetDiscretization(out points, out strips, out triangles, out texCoord));
        Assert.Equal(5, points.Count); // closed: last point repeats the first
        Assert.True(points[0].isEqualTo(points[4]));
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, strips.Single());
        Assert.Equal(6, triangles.Count);
        double area = 0;
        for (int i = 0; i < triangles.Count; i += 3)
        {
            Point2d p = points[triangles[i]], q = points[triangles[i + 1]], r = points[triangles[i + 2]];
            area += Math.Abs((q.x - p.x) * (r.y - p.y) - (q.y - p.y) * (r.x - p.x)) / 2;
        }
        Assert.Equal(4.0, area, 9);
        Assert.Equal(0.25, texCoord[0].x, 9); // (-1, 1) in a 4 x 4 box
        Assert.Equal(0.25, texCoord[0].y, 9);

        profile.RemovePath(second);
        Assert.False(profile.GetDiscretization(out points, out strips, out triangles)); // a-b and c-d apart
        var first = profile.Paths.First();
        first.RemoveEntity(first.Entities[1]);
        profile.FilledStyle = FilledStyle.NotFilled;
        Assert.True(profile.GetDiscretization(out points, out strips, out triangles));
        Assert.Equal(2, points.Count);
    }

    [Fact]
    public void Circle_SampledByLength_FilledOrNot()
    {
        var profile = new Profile(NoStorage) { FilledStyle = FilledStyle.NotFilled };
        profile.AddPath(MakePath(new CircArc2d(new Point2d(0, 0), 10)));
        List<Point2d> points;
        List<List<int>> strips;
        List<int> triangles;
        Assert.True(profile.GetDiscretization(out points, out strips, out triangles));
        Assert.Equal(63, points.Count); // (int)(10 * 2 pi) samples + the end point
        Assert.Null(triangles);

        Assert.True(profile.GetDiscretization(out points, out strips, out triangles, 100));
        Assert.Equal(101, points.Count);
        profile.FilledStyle = FilledStyle.Clipped;
        Assert.True(profile.GetDiscretization(out points, out strips, out triangles));
        Assert.Equal(3 * 60, triangles.Count); // 62 distinct points
    }

    [Fact]
    public void SmallArc_KeepsBothEndPoints()
    {
        var profile = new Profile(NoStorage) { FilledStyle = FilledStyle.NotFilled };
        profile.AddPath(MakePath(new CircArc2d(new Point2d(0, 0), new Vector2d(1, 0), 0.2, 0, Math.PI, false)));
        List<Point2d> points;
        List<List<int>> strips;
        List<int> triangles;
        Assert.True(profile.GetDiscretization(out points, out strips, out triangles));
        Assert.Equal(2, points.Count); // (int)(0.2 * pi) is 0: the start and the end point
    }

    [Fact]
    public void EmptyProfile_HasNoTextureCoordinates()
    {
        List<Point2d> points, texCoord;
        List<List<int>> strips;
        List<int> triangles;
        Assert.True(new Profile(NoStorage).GetDiscretization(out points, out strips, out triangles, out texCoord));
        Assert.Null(texCoord);
    }
}
