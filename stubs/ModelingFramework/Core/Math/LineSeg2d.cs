// Stand-in for the modelling framework's math library: a bounded 2-D line segment.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class LineSeg2d : Entity2d
    {
        private readonly Point2d mStart;
        private readonly Point2d mEnd;

        public LineSeg2d(Point2d start, Point2d end)
        {
            mStart = start;
            mEnd = end;
        }

        public Point2d start
        {
            get { return mStart; }
        }

        public Point2d end
        {
            get { return mEnd; }
        }

        public override Entity2dType EntityType
        {
            get { return Entity2dType.LineSeg2d; }
        }

        public bool hasStartPoint(ref Point2d point)
        {
            point = mStart;
            return true;
        }

        public bool hasEndPoint(ref Point2d point)
        {
            point = mEnd;
            return true;
        }
    }
}
