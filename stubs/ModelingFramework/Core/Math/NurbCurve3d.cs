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

        /// <summary>The control points: the curve lies in their convex hull.</summary>
        protected override IEnumerable<Point3d> SamplePoints()
        {
            return controlPoints;
        }
    }
}
