// Stand-in for the modelling framework's math library: a 3-D float point.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Point3f
    {
        public float x;
        public float y;
        public float z;

        public Point3f(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3f operator -(Point3f a, Point3f b)
        {
            return new Vector3f(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }
}
