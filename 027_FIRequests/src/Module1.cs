using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

internal partial class Module1
{
    /// <summary>
    /// Checks whether the curves form a closed loop, that is whether the start point of the
    /// first curve meets the end point of the last curve within tolerance.
    /// </summary>
    /// <param name="allCurves">Curves in chain order.</param>
    /// <returns>true if the chain is closed; false if it is open or empty.</returns>
    internal static bool IsClosedCurveLoop(List<Curve3d> allCurves)
    {
        // An empty list counts as not closed, and returning here avoids indexing into it.
        if (allCurves.Count == 0)
        {
            return false;
        }

        Curve3d firstCurve = allCurves[0];
        // With a single curve, first and last are the same object, so the check asks whether that
        // curve closes on itself.
        Curve3d lastCurve = allCurves[allCurves.Count - 1];

        Point3d startPoint = default(Point3d);
        Point3d endPoint = default(Point3d);
        firstCurve.hasStartPoint(ref startPoint);
        lastCurve.hasEndPoint(ref endPoint);

        // The comparison is strict, so a gap exactly equal to the tolerance counts as open.
        if (startPoint.distanceTo(endPoint) < GetPositionTolerance())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the transform of the moving occurrence relative to the stationary occurrence.
    /// </summary>
    /// <param name="stationary">Occurrence path used as the reference.</param>
    /// <param name="moving">Occurrence path whose placement is expressed relative to the reference.</param>
    /// <returns>Inverse of the stationary net transformation multiplied by the moving net transformation.</returns>
    internal static Matrix3d RelativeTransform(FreewayOccurrencePath stationary, FreewayOccurrencePath moving)
    {
        Matrix3d stationaryTransform = stationary.NetTransformation;
        Matrix3d movingTransform = moving.NetTransformation;

        Matrix3d inverseStationary = new Matrix3d(true);
        inverseStationary = stationaryTransform;
        inverseStationary.invert();

        // Order matters because matrix products don't commute. The stationary inverse goes on the
        // left, so the result expresses the moving placement in the stationary occurrence's frame.
        return inverseStationary * movingTransform;
    }
}
