// Stand-in for the modelling framework's math library: a 2-D float point.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Point2f
    {
        public float x;
        public float y;

        public static readonly Point2f kOrigin = new Point2f(0, 0);

        public Point2f(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
