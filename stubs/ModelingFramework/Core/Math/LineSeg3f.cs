// Stand-in for the modelling framework's math library: a 3-D line segment kept in float precision.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class LineSeg3f : LineSeg3d
    {
        public LineSeg3f(Point3d start, Point3d end)
            : base(start, end)
        {
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.LineSegment3f; }
        }
    }
}
