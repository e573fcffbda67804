// Stand-in for the modelling framework's math library: how many straight segments draw a curve: one
// for a line, one per 10 degrees of an arc, and for a spline its control polygon's segments times its
// degree.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public static class Stroker
    {
        public static int GetCurve3DTolUnit(Curve3d curve)
        {
            if (curve is LinearEnt3d)
                return 1;
            NurbCurve3d nurbs = curve as NurbCurve3d;
            if (nurbs != null)
                return System.Math.Max(1, (nurbs.numControlPoints - 1) * nurbs.degree);
            Interval range = curve.interval;
            return System.Math.Max(1, (int)System.Math.Ceiling(System.Math.Abs(range.upper - range.lower) / (System.Math.PI / 18)));
        }
    }
}
