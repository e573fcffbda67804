// Stand-in for the modelling framework's math library: an elliptical arc, center + majorAxis * cos(t) + minorAxis * sin(t).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class EllipArc3d : Curve3d
    {
        public Point3d center;
        public Vector3d majorAxis;
        public Vector3d minorAxis;
        public double startAngParam;
        public double endAngParam;

        public EllipArc3d(Point3d center, Vector3d majorAxis, Vector3d minorAxis, double startAngParam, double endAngParam)
        {
            this.center = center;
            this.majorAxis = majorAxis;
            this.minorAxis = minorAxis;
            this.startAngParam = startAngParam;
            this.endAngParam = endAngParam;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.EllipticalArc3d; }
        }
    

        public Vector3d minorAxisDir
        {
            get { return minorAxis.normal(); }
        }

        /// <summary>The arc's angle parameters.</summary>
        public override Interval interval
        {
            get { return new Interval(startAngParam, endAngParam); }
        }

        public override Point3d evalPoint(double angle)
        {
            return center + majorAxis * System.Math.Cos(angle) + minorAxis * System.Math.Sin(angle);
        }

        /// <summary>The point of the arc nearest to the point (sampled, then refined by bisection).</summary>
        public Point3d closestPointTo(Point3d point, Tol tol)
        {
            double sweep = endAngParam - startAngParam, step = sweep / 360, best = startAngParam;
            for (int i = 1; i <= 360; i++)
            {
                double a = startAngParam + step * i;
                if (evalPoint(a).distanceTo(point) < evalPoint(best).distanceTo(point))
                {
                    best = a;
                }
            }
            double lo = System.Math.Max(startAngParam, best - step), hi = System.Math.Min(endAngParam, best + step);
            while (hi - lo > tol.equalPoint)
            {
                double m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
                if (evalPoint(m1).distanceTo(point) < evalPoint(m2).distanceTo(point)) hi = m2; else lo = m1;
            }
            return evalPoint((lo + hi) / 2);
        }

        protected override IEnumerable<Point3d> SamplePoints()
        {
            for (int i = 0; i <= 360; i++)
            {
                yield return evalPoint(startAngParam + (endAngParam - startAngParam) * i / 360);
            }
        }
    }
}
