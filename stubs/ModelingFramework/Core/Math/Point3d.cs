// Stand-in for the modelling framework's math library: a 3-D point; converts to and from the float point.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Point3d
    {
        public static readonly Point3d kOrigin = new Point3d(0, 0, 0);

        public double x;
        public double y;
        public double z;

        public Point3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Point3d(Point3d p)
            : this(p.x, p.y, p.z)
        {
        }

        /// <summary>The point of the plane z = 0 at the screen point's coordinates.</summary>
        public Point3d(System.Drawing.Point p)
            : this(p.X, p.Y, 0)
        {
        }

        public static explicit operator Point3f(Point3d p)
        {
            return new Point3f((float)p.x, (float)p.y, (float)p.z);
        }

        public static explicit operator Point3d(Point3f p)
        {
            return new Point3d(p.x, p.y, p.z);
        }

        public void set(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double distanceTo(Point3d p)
        {
            return (this - p).length();
        }

        /// <summary>The distance from the point along the direction (the depth in front of it).</summary>
        public double distanceTo(Point3d p, Vector3d direction)
        {
            return System.Math.Abs((this - p).dotProduct(direction.normal()));
        }

        public bool isEqualTo(Point3d p)
        {
            return isEqualTo(p, Tol.defaultTol);
        }

        public bool isEqualTo(Point3d p, Tol tol)
        {
            return distanceTo(p) <= tol.equalPoint;
        }

        public static Vector3d operator -(Point3d a, Point3d b)
        {
            return new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Point3d operator +(Point3d a, Vector3d v)
        {
            return new Point3d(a.x + v.x, a.y + v.y, a.z + v.z);
        }

        public static Point3d operator -(Point3d a, Vector3d v)
        {
            return new Point3d(a.x - v.x, a.y - v.y, a.z - v.z);
        }

        public static Point3d operator *(Point3d a, double s)
        {
            return new Point3d(a.x * s, a.y * s, a.z * s);
        }
    

        public double this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : z; }
            set
            {
                if (index == 0) x = value;
                else if (index == 1) y = value;
                else z = value;
            }
        }

        /// <summary>The point scaled by the factor about the centre.</summary>
        public Point3d scaleBy(double factor, Point3d center)
        {
            return center + (this - center) * factor;
        }
    
        public void set(Point3d p)
        {
            set(p.x, p.y, p.z);
        }

        /// <summary>This point turned by the angle (radians, right-handed) about the axis through the center.</summary>
        public Point3d rotateBy(double angle, Vector3d axis, Point3d center)
        {
            return center + (this - center).rotateBy(angle, axis);
        }
}
}
