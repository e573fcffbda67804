// Stand-in for the modelling framework's math library: a 3-D point in single precision.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Point3f
    {
        public static readonly Point3f kOrigin = new Point3f(0, 0, 0);

        public float x;
        public float y;
        public float z;

        public Point3f(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float distanceTo(Point3f p)
        {
            return (this - p).length();
        }

        public static Vector3f operator -(Point3f a, Point3f b)
        {
            return new Vector3f(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Point3f operator +(Point3f a, Vector3f v)
        {
            return new Point3f(a.x + v.x, a.y + v.y, a.z + v.z);
        }

        public static Point3f operator -(Point3f a, Vector3f v)
        {
            return new Point3f(a.x - v.x, a.y - v.y, a.z - v.z);
        }
    

        public float this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : z; }
        }
    }
}
