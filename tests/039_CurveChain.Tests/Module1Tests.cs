using System;
using System.Reflection;
using Autodesk.Catalyst.Components.Core.Math;
using Xunit;

// Module1 is internal: NeedsReversalToJoinChain is called through reflection.
public class Module1Tests
{
    static readonly MethodInfo NeedsReversal = Assembly.Load("039_part").GetType("Module1", true)
        .GetMethod("NeedsReversalToJoinChain", BindingFlags.Static | BindingFlags.NonPublic);

    static bool Call(Curve3d curve, Point3d chainStart, Point3d chainEnd, ref bool addAtEnd)
    {
        object[] args = { curve, chainStart, chainEnd, addAtEnd };
        bool result = (bool)NeedsReversal.Invoke(null, args);
        addAtEnd = (bool)args[3];
        return result;
    }

    [Fact]
    public void CurveJoinsChain_AtTheEndOrTheStart_ReversedWhereItPointsTheWrongWay()
    {
        Point3d start = new Point3d(0, 0, 0), end = new Point3d(10, 0, 0), far = new Point3d(20, 5, 0);
        bool addAtEnd = false;
        // Appended: a curve ending at the chain end is flipped, one starting there is not.
        Assert.True(Call(new LineSeg3d(far, end), start, end, ref addAtEnd));
        Assert.True(addAtEnd);
        Assert.False(Call(new LineSeg3d(end, far), start, end, ref addAtEnd));
        // Prepended: a curve starting at the chain start is flipped, one ending there is not.
        Assert.True(Call(new LineSeg3d(start, far), start, end, ref addAtEnd));
        Assert.False(addAtEnd);
        Assert.False(Call(new LineSeg3d(far, start), start, end, ref addAtEnd));
        // A curve touching neither end leaves addAtEnd as it was.
        addAtEnd = true;
        Assert.False(Call(new LineSeg3d(far, new Point3d(30, 5, 0)), start, end, ref addAtEnd));
        Assert.True(addAtEnd);
    }
}
