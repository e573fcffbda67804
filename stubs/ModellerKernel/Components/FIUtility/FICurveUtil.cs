// Stand-in for the modeller's kernel: curve operations the kernel did on its own curves. Here they
// are worked on the framework's math curves: intersections and derivatives from the evaluated curve,
// joins and trims as NURBS built from the curves' points.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIUtility
{
    public static class FICurveUtil
    {
        private const int Steps = 400;

        /// <summary>Adds the points where the two curves cross (polygons of the curves crossed, then refined).</summary>
        public static void IntersectCurves(Curve3d curve1, Curve3d curve2, List<Point3d> points)
        {
            List<Point3d> p1 = Sample(curve1), p2 = Sample(curve2);
            double tol = 1.0e-6;
            for (int i = 0; i + 1 < p1.Count; i++)
            {
                LineSeg3d s1 = new LineSeg3d(p1[i], p1[i + 1]);
                for (int j = 0; j + 1 < p2.Count; j++)
                {
                    Point3d onOther = Point3d.kOrigin;
                    Point3d near = s1.closestPointTo(new LineSeg3d(p2[j], p2[j + 1]), ref onOther, Tol.defaultTol);
                    if (near.distanceTo(onOther) > (p1[i].distanceTo(p1[i + 1]) + p2[j].distanceTo(p2[j + 1])) * 0.01 + tol)
                        continue;
                    Point3d point = curve1.closestPointTo(curve2.closestPointTo(near));
                    if (point.distanceTo(curve2.closestPointTo(point)) > tol * 100)
                        continue;
                    if (!points.Exists(p => p.distanceTo(point) <= tol * 100))
                        points.Add(point);
                }
            }
        }

        /// <summary>The curve running through the first and then the second (degree 1 through their points).</summary>
        public static NurbCurve3d JoinCurves(NurbCurve3d curve1, NurbCurve3d curve2)
        {
            List<Point3d> points = Sample(curve1);
            List<Point3d> second = Sample(curve2);
            if (points.Count > 0 && second.Count > 0 && points[points.Count - 1].isEqualTo(second[0]))
                second.RemoveAt(0);
            points.AddRange(second);
            return Polyline(points);
        }

        /// <summary>Fills the derivatives (x, y, z each) of the curve at the parameter up to the order; whether it could.</summary>
        public static bool GetSplineDerivative(NurbCurve3d curve, double param, int order, List<double> derivatives)
        {
            Interval range = curve.interval;
            double h = (range.upper - range.lower) * 1.0e-5;
            for (int n = 1; n <= order; n++)
            {
                Vector3d d = Derivative(curve, param, n, h, range);
                derivatives.Add(d.x);
                derivatives.Add(d.y);
                derivatives.Add(d.z);
            }
            return order >= 1;
        }

        /// <summary>The part of the curve between the two parameters (degree 1 through its points).</summary>
        public static NurbCurve3d GetTrimmedCurve(NurbCurve3d curve, double lowParam, double hiParam)
        {
            List<Point3d> points = new List<Point3d>();
            for (int i = 0; i <= Steps; i++)
                points.Add(curve.evalPoint(lowParam + (hiParam - lowParam) * i / Steps));
            return Polyline(points);
        }

        private static Vector3d Derivative(Curve3d curve, double t, int n, double h, Interval range)
        {
            double a = System.Math.Max(range.lower, t - h), b = System.Math.Min(range.upper, t + h);
            if (n == 1)
                return (curve.evalPoint(b) - curve.evalPoint(a)) / (b - a);
            return (Derivative(curve, b, n - 1, h, range) - Derivative(curve, a, n - 1, h, range)) / (b - a);
        }

        private static List<Point3d> Sample(Curve3d curve)
        {
            Interval range = curve.interval;
            List<Point3d> points = new List<Point3d>();
            for (int i = 0; i <= Steps; i++)
                points.Add(curve.evalPoint(range.lower + (range.upper - range.lower) * i / Steps));
            return points;
        }

        private static NurbCurve3d Polyline(List<Point3d> points)
        {
            double[] knots = new double[points.Count + 2];
            knots[0] = 0;
            for (int i = 0; i < points.Count; i++)
                knots[i + 1] = i;
            knots[points.Count + 1] = points.Count - 1;
            return new NurbCurve3d(1, new KnotVector(knots), points, null, false);
        }

        /// <summary>
        /// The kernel's wire body through the points and curves; null (the kernel is not here),
        /// with the error code left as given.
        /// </summary>
        public static Autodesk.Catalyst.Freeway.Components.FITag.FIBody BuildWire(bool closed, List<Point3d> points, List<Curve3d> curves, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayErrorCode errorCode)
        {
            return null;
        }
    }
}
