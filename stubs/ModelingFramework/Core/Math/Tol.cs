// Stand-in for the modelling framework's math library: the tolerances geometric comparisons use.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Tol
    {
        public static readonly Tol defaultTol = new Tol(1.0e-10, 1.0e-10);

        public Tol(double equalPoint, double equalVector)
        {
            this.equalPoint = equalPoint;
            this.equalVector = equalVector;
        }

        public double equalPoint;
        public double equalVector;

        public double equalRoot
        {
            get { return equalPoint; }
        }

        public double equalAngle
        {
            get { return equalVector; }
        }

        public bool isZero(double value)
        {
            return System.Math.Abs(value) <= equalPoint;
        }

        public bool isEqual(double a, double b)
        {
            return System.Math.Abs(a - b) <= equalPoint;
        }
    }
}
