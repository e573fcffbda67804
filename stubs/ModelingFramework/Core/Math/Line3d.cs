// Stand-in for the modelling framework's math library: an unbounded 3-D line.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Line3d : LinearEnt3d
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

        public Line3d transformBy(Matrix3d matrix)
        {
            return new Line3d(matrix * pointOnLine, matrix * direction);
        }

        internal override Point3d Origin
        {
            get { return pointOnLine; }
        }

        internal override Vector3d Direction
        {
            get { return direction; }
        }

        // Unbounded: the one point it holds stands for it.
        protected override System.Collections.Generic.IEnumerable<Point3d> SamplePoints()
        {
            yield return pointOnLine;
        }

        /// <summary>The line through the two points, its direction from the first to the second.</summary>
        public Line3d(Point3d point1, Point3d point2)
            : this(point1, point2 - point1)
        {
        }

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return transformBy(matrix);
        }

        /// <summary>The line as a ray from its point along its direction.</summary>
        public static implicit operator Ray3d(Line3d line)
        {
            return new Ray3d(line.pointOnLine, line.direction);
        }

        /// <summary>Whether the lines run the same or the opposite way.</summary>
        public bool isParallelTo(Line3d line, Tol tol)
        {
            return direction.normal().crossProduct(line.direction.normal()).length() <= tol.equalVector;
        }

        /// <summary>Whether the lines are parallel and the other line's point lies on this one.</summary>
        public bool isColinearTo(Line3d line, Tol tol)
        {
            return isParallelTo(line, tol) && isOn(line.pointOnLine);
        }

        /// <summary>Whether the line runs along the plane (square to its normal).</summary>
        public bool isParallelTo(BoundedPlane plane, Tol tol)
        {
            return System.Math.Abs(direction.normal().dotProduct(plane.normal.normal())) <= tol.equalVector;
        }
    }
}
