// Stand-in for the modelling framework's math library: a 3-D vector; converts to and from the float vector.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Vector3d
    {
        public static readonly Vector3d kZeroVec = new Vector3d(0, 0, 0);
        public static readonly Vector3d kAxisX = new Vector3d(1, 0, 0);
        public static readonly Vector3d kAxisY = new Vector3d(0, 1, 0);
        public static readonly Vector3d kAxisZ = new Vector3d(0, 0, 1);

        public double x;
        public double y;
        public double z;

        public Vector3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3d(Vector3d v)
            : this(v.x, v.y, v.z)
        {
        }

        /// <summary>Component 0, 1 or 2 (x, y, z).</summary>
        public double this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : z; }
        }

        public static explicit operator Vector3f(Vector3d v)
        {
            return new Vector3f((float)v.x, (float)v.y, (float)v.z);
        }

        public static explicit operator Vector3d(Vector3f v)
        {
            return new Vector3d(v.x, v.y, v.z);
        }

        public double length()
        {
            return System.Math.Sqrt(x * x + y * y + z * z);
        }

        public double lengthSqrd()
        {
            return x * x + y * y + z * z;
        }

        public double dotProduct(Vector3d v)
        {
            return x * v.x + y * v.y + z * v.z;
        }

        public Vector3d crossProduct(Vector3d v)
        {
            return new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        }

        /// <summary>The unit vector of this direction; a zero vector stays zero.</summary>
        public Vector3d normal()
        {
            double len = length();
            return len > 0 ? new Vector3d(x / len, y / len, z / len) : this;
        }

        public Vector3d normalize()
        {
            this = normal();
            return this;
        }

        public bool isZeroLength(Tol tol)
        {
            return length() <= tol.equalVector;
        }

        public bool isZero(Tol tol)
        {
            return isZeroLength(tol);
        }

        /// <summary>The angle (radians, 0 to 2 pi) that turns from the first vector to the second, right-handed about the normal.</summary>
        public static double getAngleBetweenVectors(Vector3d from, Vector3d to, Vector3d normal)
        {
            Vector3d n = normal.normal();
            double angle = System.Math.Atan2(from.crossProduct(to).dotProduct(n), from.dotProduct(to));
            return angle < 0 ? angle + 2 * System.Math.PI : angle;
        }

        public bool isEqualTo(Vector3d v)
        {
            return isEqualTo(v, Tol.defaultTol);
        }

        public bool isEqualTo(Vector3d v, Tol tol)
        {
            return (this - v).length() <= tol.equalVector;
        }

        /// <summary>True when both point the same way (within the angle tolerance).</summary>
        public bool isCodirectionalTo(Vector3d v, Tol tol)
        {
            Vector3d a = normal(), b = v.normal();
            return (a - b).length() <= tol.equalVector;
        }

        /// <summary>A unit vector at right angles to this one.</summary>
        public Vector3d perpVector()
        {
            Vector3d axis = System.Math.Abs(x) < System.Math.Abs(y)
                ? (System.Math.Abs(x) < System.Math.Abs(z) ? kAxisX : kAxisZ)
                : (System.Math.Abs(y) < System.Math.Abs(z) ? kAxisY : kAxisZ);
            return crossProduct(axis).normal();
        }

        /// <summary>This vector turned by the angle (radians, right-handed) about the axis.</summary>
        public Vector3d rotateBy(double angle, Vector3d axis)
        {
            Vector3d k = axis.normal();
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            return this * c + k.crossProduct(this) * s + k * (k.dotProduct(this) * (1 - c));
        }

        /// <summary>
        /// An orthonormal basis whose first axis is the direction and whose second lies in the plane of the
        /// direction and the up vector.
        /// </summary>
        public static void BuildBasis(Vector3d direction, Vector3d up, ref Vector3d axis0, ref Vector3d axis1, ref Vector3d axis2)
        {
            Vector3d d = direction.normal();
            Vector3d side = d.crossProduct(up);
            if (side.length() <= Tol.defaultTol.equalVector)
            {
                side = d.perpVector();
            }
            side = side.normal();
            axis0 = d;
            axis1 = side.crossProduct(d).normal();
            axis2 = side;
        }

        public static Vector3d operator +(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3d operator -(Vector3d a)
        {
            return new Vector3d(-a.x, -a.y, -a.z);
        }

        public static Vector3d operator *(Vector3d a, double s)
        {
            return new Vector3d(a.x * s, a.y * s, a.z * s);
        }

        public static Vector3d operator *(double s, Vector3d a)
        {
            return new Vector3d(a.x * s, a.y * s, a.z * s);
        }

        public static Vector3d operator /(Vector3d a, double s)
        {
            return new Vector3d(a.x / s, a.y / s, a.z / s);
        }

        /// <summary>The vector from the first point to the second.</summary>
        public Vector3d(Point3d from, Point3d to)
        {
            x = to.x - from.x;
            y = to.y - from.y;
            z = to.z - from.z;
        }

        /// <summary>The angle from this vector to the other, counter-clockwise about refVec.</summary>
        public double angleTo(Vector3d vec, Vector3d refVec)
        {
            double angle = getAngleBetweenVectors(this, vec, refVec);
            return angle < 0 ? angle + 2 * System.Math.PI : angle;
        }

        public bool isParallelTo(Vector3d vec, Tol tol)
        {
            return crossProduct(vec).length() <= tol.equalVector * length() * vec.length();
        }

        public bool isColinearTo(Vector3d vec, Tol tol)
        {
            return isParallelTo(vec, tol);
        }

        /// <summary>The angle between the two vectors, 0 to pi.</summary>
        public double angleTo(Vector3d vec)
        {
            return System.Math.Atan2(crossProduct(vec).length(), dotProduct(vec));
        }

        public bool isPerpendicularTo(Vector3d vec, Tol tol)
        {
            return System.Math.Abs(dotProduct(vec)) <= tol.equalVector * length() * vec.length();
        }

        public static Point3d operator +(Vector3d v, Point3d p)
        {
            return p + v;
        }

        public void set(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
