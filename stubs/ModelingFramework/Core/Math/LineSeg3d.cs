// Stand-in for the modelling framework's math library: a bounded 3-D line segment.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class LineSeg3d : LinearEnt3d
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
    

        internal override Point3d Origin
        {
            get { return start; }
        }

        internal override Vector3d Direction
        {
            get { return end - start; }
        }

        internal override bool Bounded
        {
            get { return true; }
        }

        protected override IEnumerable<Point3d> SamplePoints()
        {
            yield return start;
            yield return end;
        }
    }
}
