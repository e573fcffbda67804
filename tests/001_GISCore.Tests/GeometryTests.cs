using System;
using System.Reflection;
using PriveRo.Syvotro.Core.GISCore;
using Xunit;

// Module1 is internal: its managed geometry helpers are called through reflection.
public class GeometryTests
{
    static readonly Type Module1 = typeof(Global).Assembly.GetType("Module1", true);

    static double Call(string name, params object[] args)
    {
        MethodInfo m = Module1.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null);
        return (double)m.Invoke(null, args);
    }

    [Fact]
    public void SegmentDistances_AndPlaneHeight()
    {
        // A(0,0), B(4,0), P(2,3): the foot lies on the segment.
        Assert.Equal(3.0, Call("PointSegmentDistance", 0.0, 0.0, 4.0, 0.0, 2.0, 3.0, 0.0), 12);
        // P(7,4) lies past B: the distance is the one to B.
        Assert.Equal(5.0, Call("PointSegmentDistance", 0.0, 0.0, 4.0, 0.0, 7.0, 4.0, 0.0), 12);
        Assert.Equal(3.0, Call("PointSegmentEstimate", 0.0, 0.0, 4.0, 0.0, 2.0, 3.0, 0.0), 12);
        Assert.Equal(-1.0, Call("PointSegmentEstimate", 0.0, 0.0, 4.0, 0.0, 7.0, 4.0, 0.0));
        // (0,0,0), (1,0,1), (0,1,2) lie on z = x + 2y; collinear points in plan give z1.
        Assert.Equal(1.5, Call("InterpolateHeightOnPlane", 0.5, 0.5, 0.0, 0.0, 0.0, 1.0, 0.0, 1.0, 0.0, 1.0, 2.0), 12);
        Assert.Equal(7.0, Call("InterpolateHeightOnPlane", 0.5, 0.5, 0.0, 0.0, 7.0, 1.0, 1.0, 1.0, 2.0, 2.0, 2.0));
    }

    [Fact]
    public void Angles_WrapAndClamp()
    {
        Assert.Equal(-0.5 * Math.PI, Call("WrapAngleRadians", 1.5 * Math.PI), 12);
        Assert.Equal(Math.PI, Call("WrapAngleRadians", -Math.PI), 12);
        Assert.Equal(Math.PI / 2, Call("SafeArcSin", 2.0));
        Assert.Equal(-Math.PI / 2, Call("SafeArcSin", -2.0));
        Assert.InRange(Call("MetersPerDegreeLongitude", 60.0), 55597.0, 55598.0);
    }
    [Fact]
    public void PointInTriangle2D_FollowsTheEdgeOrientations()
    {
        Func<object[], bool> inside = a => (bool)Module1.GetMethod("IsPointInTriangle2D", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, a);
        // Triangle (0,0), (4,0), (0,4), in either winding.
        Assert.True(inside(new object[] { 1.0, 1.0, 0.0, 0.0, 4.0, 0.0, 0.0, 4.0 }));
        Assert.True(inside(new object[] { 1.0, 1.0, 0.0, 4.0, 4.0, 0.0, 0.0, 0.0 }));
        Assert.False(inside(new object[] { 3.0, 3.0, 0.0, 0.0, 4.0, 0.0, 0.0, 4.0 }));
        Assert.False(inside(new object[] { -1.0, 1.0, 0.0, 0.0, 4.0, 0.0, 0.0, 4.0 }));
        // A point on an edge counts as inside.
        Assert.True(inside(new object[] { 2.0, 0.0, 0.0, 0.0, 4.0, 0.0, 0.0, 4.0 }));
    }
}
