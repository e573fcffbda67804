// Stand-in for the modeller's utilities: projections of points onto planes.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Utils
{
    public static class ProjectionUtil
    {
        /// <summary>The foot of the point on the plane.</summary>
        public static void ProjectPoint3d(Point3d point, Plane plane, out Point3d projected)
        {
            projected = plane.closestPointTo(point, Tol.defaultTol);
        }
    
        /// <summary>The curve flattened onto the plane: its control points projected.</summary>
        public static void ProjectNurbCurve3d(NurbCurve3d curve, Plane plane, out Entity3d projected)
        {
            projected = new NurbCurve3d(curve.degree, new KnotVector(curve.knots.ToArray()),
                curve.controlPoints.ConvertAll(p => plane.closestPointTo(p, Tol.defaultTol)),
                curve.weights == null ? null : new System.Collections.Generic.List<double>(curve.weights), curve.isPeriodic);
        }
    }
}
