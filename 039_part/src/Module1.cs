/*
 * Decides how a curve joins an open chain. It finds which chain end the curve touches within the
 * default point tolerance, reports it through addAtEnd, and returns whether the curve must be
 * flipped to fit.
 */
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Math;

internal class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsReversalToJoinChain(Curve3d curve, Point3d chainStart, Point3d chainEnd, ref bool addAtEnd)
    {
        bool needsReversal = false;
        Point3d endPoint, startPoint;
        startPoint = default(Point3d);
        endPoint = default(Point3d);
        curve.hasStartPoint(ref startPoint);
        curve.hasEndPoint(ref endPoint);
        // The chain end is tested first, so a curve touching both chain ends is appended.
        if (!(startPoint.distanceTo(chainEnd) < Tol.defaultTol.equalPoint) && !(endPoint.distanceTo(chainEnd) < Tol.defaultTol.equalPoint))
        {
            // If the curve touches neither end, addAtEnd is left unchanged and the method returns
            // false.
            if (startPoint.distanceTo(chainStart) < Tol.defaultTol.equalPoint || endPoint.distanceTo(chainStart) < Tol.defaultTol.equalPoint)
            {
                addAtEnd = false;
                // Prepending needs the curve's end point on chainStart, so a curve meeting it only
                // with its start point is reversed.
                if (startPoint.distanceTo(chainStart) < Tol.defaultTol.equalPoint && endPoint.distanceTo(chainStart) > Tol.defaultTol.equalPoint)
                {
                    needsReversal = true;
                }
            }
        }
        else
        {
            addAtEnd = true;
            // Appending needs the curve's start point on chainEnd, so a curve meeting it only with
            // its end point is reversed.
            if (startPoint.distanceTo(chainEnd) > Tol.defaultTol.equalPoint && endPoint.distanceTo(chainEnd) < Tol.defaultTol.equalPoint)
            {
                needsReversal = true;
            }
        }
        return needsReversal;
    }
}
