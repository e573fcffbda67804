// Stand-in for the modelling framework's math library: a NURBS curve (weights null for a non-rational one).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class NurbCurve3d : Curve3d
    {
        public int degree;
        public KnotVector knots;
        public List<Point3d> controlPoints;
        public List<double> weights;
        public bool isPeriodic;

        public NurbCurve3d(int degree, KnotVector knots, List<Point3d> controlPoints, List<double> weights, bool isPeriodic)
        {
            this.degree = degree;
            this.knots = knots;
            this.controlPoints = controlPoints;
            this.weights = weights;
            this.isPeriodic = isPeriodic;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.NurbsCurve3d; }
        }
    

        public int numControlPoints
        {
            get { return controlPoints.Count; }
        }

        /// <summary>The knots the curve spans, from the degree-th to the control-point-count-th.</summary>
        public override Interval interval
        {
            get
            {
                double[] k = knots.ToArray();
                return new Interval(k[degree], k[controlPoints.Count]);
            }
        }

        /// <summary>The point at the parameter (de Boor's algorithm on the weighted control points).</summary>
        public override Point3d evalPoint(double param)
        {
            double[] k = knots.ToArray();
            int n = controlPoints.Count;
            int span = degree;
            while (span < n - 1 && param >= k[span + 1])
                span++;
            double[] x = new double[degree + 1], y = new double[degree + 1], z = new double[degree + 1], w = new double[degree + 1];
            for (int j = 0; j <= degree; j++)
            {
                int i = span - degree + j;
                double wi = weights != null && weights.Count > i ? weights[i] : 1.0;
                x[j] = controlPoints[i].x * wi;
                y[j] = controlPoints[i].y * wi;
                z[j] = controlPoints[i].z * wi;
                w[j] = wi;
            }
            for (int r = 1; r <= degree; r++)
            {
                for (int j = degree; j >= r; j--)
                {
                    int i = span - degree + j;
                    double denom = k[i + degree - r + 1] - k[i];
                    double a = denom == 0 ? 0 : (param - k[i]) / denom;
                    x[j] = (1 - a) * x[j - 1] + a * x[j];
                    y[j] = (1 - a) * y[j - 1] + a * y[j];
                    z[j] = (1 - a) * z[j - 1] + a * z[j];
                    w[j] = (1 - a) * w[j - 1] + a * w[j];
                }
            }
            return new Point3d(x[degree] / w[degree], y[degree] / w[degree], z[degree] / w[degree]);
        }

        /// <summary>The control points: the curve lies in their convex hull.</summary>
        protected override IEnumerable<Point3d> SamplePoints()
        {
            return controlPoints;
        }
    
        /// <summary>The degree-1 curve of the segment.</summary>
        public NurbCurve3d(LineSeg3d line)
            : this(1, new KnotVector(new double[] { 0, 0, 1, 1 }), new List<Point3d> { line.start, line.end }, null, false)
        {
        }

        public NurbCurve3d(NurbCurve3d curve)
            : this(curve.degree, new KnotVector(curve.knots.ToArray()), new List<Point3d>(curve.controlPoints),
                   curve.weights == null ? null : new List<double>(curve.weights), curve.isPeriodic)
        {
        }

        public NurbCurve3d transformBy(Matrix3d matrix)
        {
            return new NurbCurve3d(degree, new KnotVector(knots.ToArray()), controlPoints.ConvertAll(p => matrix * p),
                                   weights == null ? null : new List<double>(weights), isPeriodic);
        }

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return transformBy(matrix);
        }
    }
}
