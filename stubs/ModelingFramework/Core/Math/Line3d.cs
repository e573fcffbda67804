// Stand-in for the modelling framework's math library: an unbounded 3-D line.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Line3d : Entity3d
    {
        public Point3d pointOnLine;
        public Vector3d direction;

        public Line3d(Point3d pointOnLine, Vector3d direction)
        {
            this.pointOnLine = pointOnLine;
            this.direction = direction;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.Line; }
        }
    }
}
