// Stand-in for the modeller's sketch utilities: which end of a line or arc a trim, extend or fillet moves.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Utils
{
    public static class TrimExtendUtil
    {
        /// <summary>
        /// True when the line's start moves to the intersection: the picked side of the intersection
        /// is kept. When the pick is at the intersection, nearerEnd picks the end nearer to it.
        /// </summary>
        public static bool ReplaceStartOfLine(Point3d start, Point3d end, Point3d intersectPoint, Point3d pointOnLine, bool nearerEnd)
        {
            Vector3d d = end - start;
            double tInt = d.dotProduct(intersectPoint - start), tPick = d.dotProduct(pointOnLine - start);
            if (System.Math.Abs(tPick - tInt) <= Tol.defaultTol.equalPoint * d.length())
                return nearerEnd && start.distanceTo(intersectPoint) < end.distanceTo(intersectPoint);
            return tPick > tInt;
        }

        /// <summary>isStartRep becomes true when the line's start is the end nearer the arc.</summary>
        public static void CapLine(LineSeg3d line, CircArc3d arc, ref bool isStartRep)
        {
            isStartRep = arc.distanceTo(line.start) < arc.distanceTo(line.end);
        }

        /// <summary>
        /// True when the arc's start moves to the intersection: the part of the arc on the picked side
        /// of the intersection is kept.
        /// </summary>
        public static bool ReplaceStartOfArc(CircArc3d arc, Point3d intersectPoint, Point3d pointOnArc, Curve3d referenceGeom)
        {
            return arc.paramOf(pointOnArc) > arc.paramOf(intersectPoint);
        }
    }
}
