// Stand-in for the modelling framework's math library: a 2-D float point.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Point2f
    {
        public float x;
        public float y;

        public Point2f(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
