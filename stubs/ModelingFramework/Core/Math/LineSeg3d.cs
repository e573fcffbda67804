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
    

        /// <summary>The segment's start, where its line's parameter is 0.</summary>
        public Point3d pointOnLine
        {
            get { return start; }
        }

        /// <summary>The unit direction from start to end.</summary>
        public Vector3d direction
        {
            get { return (end - start).normal(); }
        }

        public Point3d midPoint
        {
            get { return start + (end - start) * 0.5; }
        }

        public LineSeg3d transformBy(Matrix3d matrix)
        {
            return new LineSeg3d(matrix * start, matrix * end);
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

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return transformBy(matrix);
        }
    
        /// <summary>True when the other line lies on this segment's line.</summary>
        public bool isColinearTo(LinearEnt3d line, Tol tol)
        {
            Vector3d d = direction;
            Point3d onLine = Point3d.kOrigin;
            return line.Direction.crossProduct(d).length() <= tol.equalVector * d.length() * line.Direction.length()
                && new Line3d(start, d).closestPointTo(line.Origin).distanceTo(line.Origin) <= tol.equalPoint;
        }

        /// <summary>True when the other line runs the same or the opposite way.</summary>
        public bool isParallelTo(LinearEnt3d line, Tol tol)
        {
            Vector3d d = direction;
            return line.Direction.crossProduct(d).length() <= tol.equalVector * d.length() * line.Direction.length();
        }
    }
}
