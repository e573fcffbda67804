// Stand-in for the modelling framework's math library: a NURBS curve given in float precision.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class NurbCurve3f : NurbCurve3d
    {
        public NurbCurve3f(int degree, KnotVector knots, List<Point3f> controlPoints, List<float> weights, bool isPeriodic)
            : base(degree, knots, controlPoints == null ? null : controlPoints.ConvertAll(p => (Point3d)p),
                   weights == null ? null : weights.ConvertAll(w => (double)w), isPeriodic)
        {
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.NurbsCurve3f; }
        }
    }
}
