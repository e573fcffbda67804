// Stand-in for the modelling framework's math library: a bounded 3-D line segment.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class LineSeg3d : Curve3d
    {
        public Point3d start;
        public Point3d end;

        public LineSeg3d(Point3d start, Point3d end)
        {
            this.start = start;
            this.end = end;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.LineSegment3d; }
        }
    

        protected override IEnumerable<Point3d> SamplePoints()
        {
            yield return start;
            yield return end;
        }
    }
}
