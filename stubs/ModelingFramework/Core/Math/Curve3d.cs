// Stand-in for the modelling framework's math library: base of the bounded 3-D curves.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class Curve3d : Entity3d
    {
        /// <summary>An axis-aligned box around the curve.</summary>
        public BoundBlock3d boundBlock()
        {
            Point3d min = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
            Point3d max = new Point3d(double.MinValue, double.MinValue, double.MinValue);
            foreach (Point3d p in SamplePoints())
            {
                min = new Point3d(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
                max = new Point3d(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
            }
            return new BoundBlock3d(min, new Vector3d(max.x - min.x, 0, 0), new Vector3d(0, max.y - min.y, 0), new Vector3d(0, 0, max.z - min.z));
        }

        /// <summary>The curve's start, the first of its sample points.</summary>
        public bool hasStartPoint(ref Point3d point)
        {
            foreach (Point3d p in SamplePoints())
            {
                point = p;
                return true;
            }
            return false;
        }

        /// <summary>The curve's end, the last of its sample points.</summary>
        public bool hasEndPoint(ref Point3d point)
        {
            bool found = false;
            foreach (Point3d p in SamplePoints())
            {
                point = p;
                found = true;
            }
            return found;
        }

        /// <summary>The curve's parameter range.</summary>
        public abstract Interval interval { get; }

        /// <summary>The point of the curve at the parameter.</summary>
        public abstract Point3d evalPoint(double param);

        /// <summary>Points along the curve, close enough together to bound it.</summary>
        protected abstract System.Collections.Generic.IEnumerable<Point3d> SamplePoints();
    }
}
