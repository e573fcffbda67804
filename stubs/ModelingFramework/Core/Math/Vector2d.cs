// Stand-in for the modelling framework's math library: a 2-D vector.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Vector2d
    {
        public double x;
        public double y;

        public Vector2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double length
        {
            get { return System.Math.Sqrt(x * x + y * y); }
        }
    }
}
