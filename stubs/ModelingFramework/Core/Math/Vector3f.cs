// Stand-in for the modelling framework's math library: a 3-D float vector.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Vector3f
    {
        public static readonly Vector3f kZeroVec = new Vector3f(0, 0, 0);

        public float x;
        public float y;
        public float z;

        public Vector3f(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3f crossProduct(Vector3f v)
        {
            return new Vector3f(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        }

        /// <summary>Scales to unit length; a zero vector stays zero.</summary>
        public void normalize()
        {
            float len = (float)System.Math.Sqrt(x * x + y * y + z * z);
            if (len > 0)
            {
                x /= len;
                y /= len;
                z /= len;
            }
        }

        public static Vector3f operator +(Vector3f a, Vector3f b)
        {
            return new Vector3f(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3f operator /(Vector3f a, float s)
        {
            return new Vector3f(a.x / s, a.y / s, a.z / s);
        }
    }
}
