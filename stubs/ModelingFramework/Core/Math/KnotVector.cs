// Stand-in for the modelling framework's math library: the knot values of a NURBS curve.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class KnotVector
    {
        private readonly double[] mKnots;

        public KnotVector(double[] knots)
        {
            mKnots = knots == null ? new double[0] : (double[])knots.Clone();
        }

        public KnotVector(float[] knots)
        {
            mKnots = knots == null ? new double[0] : System.Array.ConvertAll(knots, k => (double)k);
        }

        public double[] ToArray()
        {
            return (double[])mKnots.Clone();
        }
    }
}
