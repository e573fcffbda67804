// Stand-in for the modelling framework's math library: the parameter range of a curve.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Interval
    {
        public double lower;
        public double upper;

        public Interval(double lower, double upper)
        {
            this.lower = lower;
            this.upper = upper;
        }

        public double length
        {
            get { return upper - lower; }
        }
    }
}
