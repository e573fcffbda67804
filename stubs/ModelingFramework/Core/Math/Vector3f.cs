// Stand-in for the modelling framework's math library: a 3-D vector in single precision.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Vector3f
    {
        public static readonly Vector3f kZeroVec = new Vector3f(0, 0, 0);
        public static readonly Vector3f kAxisX = new Vector3f(1, 0, 0);
        public static readonly Vector3f kAxisY = new Vector3f(0, 1, 0);
        public static readonly Vector3f kAxisZ = new Vector3f(0, 0, 1);

        public float x;
        public float y;
        public float z;

        public Vector3f(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>The vector from one point to another.</summary>
        public Vector3f(Point3f from, Point3f to)
        {
            x = to.x - from.x;
            y = to.y - from.y;
            z = to.z - from.z;
        }

        /// <summary>Component 0, 1 or 2 (x, y, z).</summary>
        public float this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : z; }
        }

        public Vector3f crossProduct(Vector3f v)
        {
            return new Vector3f(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        }

        public float dotProduct(Vector3f v)
        {
            return x * v.x + y * v.y + z * v.z;
        }

        public float length()
        {
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }

        public float lengthSqrd()
        {
            return x * x + y * y + z * z;
        }

        public bool isZeroLength(Tol tol)
        {
            return length() <= tol.equalVector;
        }

        public Vector3f normal()
        {
            Vector3f v = this;
            v.normalize();
            return v;
        }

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

        /// <summary>A unit vector at right angles to this one.</summary>
        public Vector3f perpVector()
        {
            return (Vector3f)((Vector3d)this).perpVector();
        }

        public static Vector3f operator +(Vector3f a, Vector3f b)
        {
            return new Vector3f(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3f operator -(Vector3f a, Vector3f b)
        {
            return new Vector3f(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3f operator -(Vector3f a)
        {
            return new Vector3f(-a.x, -a.y, -a.z);
        }

        public static Vector3f operator *(Vector3f a, float s)
        {
            return new Vector3f(a.x * s, a.y * s, a.z * s);
        }

        public static Vector3f operator *(float s, Vector3f a)
        {
            return new Vector3f(a.x * s, a.y * s, a.z * s);
        }

        public static Vector3f operator /(Vector3f a, float s)
        {
            return new Vector3f(a.x / s, a.y / s, a.z / s);
        }
    }
}
