using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;

internal partial class Module1
{
    /// <summary>
    /// Checks whether the curves form a closed chain, the start of the first curve meeting the end of the last one.
    /// </summary>
    /// <param name="allCurves">The ordered curves of the chain.</param>
    internal static bool IsClosedCurveChain(List<Curve3d> allCurves)
    {
        // An empty list never counts as closed.
        if (allCurves.Count == 0)
            return false;

        Curve3d firstCurve = allCurves[0];
        Curve3d lastCurve = allCurves[allCurves.Count - 1];
        Point3d startPoint = new Point3d();
        Point3d endPoint = new Point3d();
        // The boolean results are ignored, so a curve without a start or end point leaves that
        // point at its default value.
        firstCurve.hasStartPoint(ref startPoint);
        lastCurve.hasEndPoint(ref endPoint);

        // Only the two outer ends are compared, within GetPointTolerance. Gaps between
        // neighbouring curves are not checked, and a single curve is closed when its own ends
        // meet.
        return startPoint.distanceTo(endPoint) < GetPointTolerance();
    }

    /// <summary>
    /// Checks whether the curves form a closed ring, the start of the first curve meeting the end of the last one.
    /// </summary>
    /// <param name="allCurves">The ordered curves of the ring.</param>
    internal static bool IsClosedCurveRing(List<Curve3d> allCurves)
    {
        // Same test as IsClosedCurveChain: empty gives false, and only the first start and last
        // end are compared.
        if (allCurves.Count == 0)
            return false;

        Curve3d firstCurve = allCurves[0];
        Curve3d lastCurve = allCurves[allCurves.Count - 1];
        Point3d startPoint = new Point3d();
        Point3d endPoint = new Point3d();
        firstCurve.hasStartPoint(ref startPoint);
        lastCurve.hasEndPoint(ref endPoint);

        return startPoint.distanceTo(endPoint) < GetPointTolerance();
    }

    /// <summary>
    /// Checks whether the curves form a closed loop, the start of the first curve meeting the end of the last one.
    /// </summary>
    /// <param name="allCurves">The ordered curves of the loop.</param>
    internal static bool IsClosedCurveLoop2(List<Curve3d> allCurves)
    {
        // Same test as IsClosedCurveChain: empty gives false, and only the first start and last
        // end are compared.
        if (allCurves.Count == 0)
            return false;

        Curve3d firstCurve = allCurves[0];
        Curve3d lastCurve = allCurves[allCurves.Count - 1];
        Point3d startPoint = new Point3d();
        Point3d endPoint = new Point3d();
        firstCurve.hasStartPoint(ref startPoint);
        lastCurve.hasEndPoint(ref endPoint);

        return startPoint.distanceTo(endPoint) < GetPointTolerance();
    }
}
