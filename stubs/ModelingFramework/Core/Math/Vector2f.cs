// Stand-in for the modelling framework's math library: a 2-D float vector (texture coordinates).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Vector2f
    {
        public float x;
        public float y;

        public Vector2f(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
