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
    
        /// <summary>The full ellipse.</summary>
        public EllipArc3d(Point3d center, Vector3d majorAxis, Vector3d minorAxis)
            : this(center, majorAxis, minorAxis, 0, 2 * System.Math.PI)
        {
        }

        public EllipArc3d(EllipArc3d arc)
            : this(arc.center, arc.majorAxis, arc.minorAxis, arc.startAngParam, arc.endAngParam)
        {
        }

        public Vector3d majorAxisDir
        {
            get { return majorAxis.normal(); }
        }

        public double majorAxisLen
        {
            get { return majorAxis.length(); }
        }

        public double minorAxisLen
        {
            get { return minorAxis.length(); }
        }

        /// <summary>True for a whole ellipse.</summary>
        public override bool isClosed()
        {
            return endAngParam - startAngParam >= 2 * System.Math.PI - Tol.defaultTol.equalVector;
        }

        /// <summary>True when the angle parameter lies within the arc.</summary>
        public bool isOn(double angParam)
        {
            double a = angParam;
            while (a < startAngParam - Tol.defaultTol.equalVector)
                a += 2 * System.Math.PI;
            while (a > startAngParam + 2 * System.Math.PI)
                a -= 2 * System.Math.PI;
            return a <= endAngParam + Tol.defaultTol.equalVector;
        }

        public EllipArc3d transformBy(Matrix3d matrix)
        {
            return new EllipArc3d(matrix * center, matrix * majorAxis, matrix * minorAxis, startAngParam, endAngParam);
        }

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return transformBy(matrix);
        }
    
        /// <summary>The angle parameter of the point on the ellipse center + major cos t + minor sin t.</summary>
        public static double decomposePointIntoAngParam(Point3d center, Vector3d majorAxis, Vector3d minorAxis, Point3d point)
        {
            Vector3d d = point - center;
            double angle = System.Math.Atan2(d.dotProduct(minorAxis) / minorAxis.lengthSqrd(), d.dotProduct(majorAxis) / majorAxis.lengthSqrd());
            return angle < 0 ? angle + 2 * System.Math.PI : angle;
        }
    }
}
