// Stand-in for the modelling framework's math library: the parameter range of a curve.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Interval
    {
        public double lower;
        public double upper;
        public bool boundedBelow;
        public bool boundedAbove;

        public Interval(double lower, double upper)
        {
            this.lower = lower;
            this.upper = upper;
            boundedBelow = true;
            boundedAbove = true;
        }

        public bool isBoundedBelow()
        {
            return boundedBelow;
        }

        public bool isBoundedAbove()
        {
            return boundedAbove;
        }

        public double length
        {
            get { return upper - lower; }
        }
    }
}
