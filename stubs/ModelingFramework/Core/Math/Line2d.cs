// Stand-in for the modelling framework's math library: an unbounded 2-D line.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Line2d : Entity2d
    {
        public Point2d pointOnLine;
        public Vector2d direction;

        public Line2d(Point2d pointOnLine, Vector2d direction)
        {
            this.pointOnLine = pointOnLine;
            this.direction = direction;
        }

        public override Entity2dType EntityType
        {
            get { return Entity2dType.Line; }
        }
    }
}
