// Stand-in for the modelling framework's math library: a 2-D half line (e.g. a direction on screen).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Ray2d : Entity2d
    {
        public Point2d pointOnLine;
        public Vector2d direction;

        public Ray2d(Point2d pointOnLine, Vector2d direction)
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
