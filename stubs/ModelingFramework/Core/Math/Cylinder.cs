// Stand-in for the modelling framework's math library: a cylinder around an axis, angles from refAxis, height along the axis.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Cylinder : Surface
    {
        public double radius;
        public Point3d origin;
        public Vector3d axisOfSymmetry;
        public Vector3d refAxis;
        public Interval height;
        public double startAngle;
        public double endAngle;

        /// <summary>The full, unbounded cylinder.</summary>
        public Cylinder(double radius, Point3d origin, Vector3d axisOfSymmetry)
            : this(radius, origin, axisOfSymmetry, new Vector3d(), new Interval(), 0, 2 * System.Math.PI)
        {
        }

        public Cylinder(double radius, Point3d origin, Vector3d axisOfSymmetry, Vector3d refAxis, Interval height, double startAngle, double endAngle)
        {
            this.radius = radius;
            this.origin = origin;
            this.axisOfSymmetry = axisOfSymmetry;
            this.refAxis = refAxis;
            this.height = height;
            this.startAngle = startAngle;
            this.endAngle = endAngle;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.Cylinder3d; }
        }

        public override SurfaceType SurfaceType
        {
            get { return SurfaceType.Cylinder; }
        }
    }
}
