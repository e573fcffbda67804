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
    
        public int Count
        {
            get { return mKnots.Length; }
        }

        /// <summary>How many times the knot at the index repeats from there on.</summary>
        public int multiplicityAt(int index)
        {
            int m = 1;
            while (index + m < mKnots.Length && System.Math.Abs(mKnots[index + m] - mKnots[index]) <= 1.0e-12)
                m++;
            return m;
        }
    
        public double this[int index]
        {
            get { return mKnots[index]; }
        }
    }
}
