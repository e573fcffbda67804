// Stand-in for the modelling framework's math library: a plane patch spanned by two directions from a point (a dimension's rectangle by Fit).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class BoundedPlane : Entity3d
    {
        public Point3d pointOnPlane;
        public Vector3d directionU;
        public Vector3d directionV;

        /// <summary>The rectangle Fit spans: point1, point2 given, point4 and point3 beside them on the
        /// line through the third point parallel to point1-point2.</summary>
        public Point3d point1;
        public Point3d point2;
        public Point3d point3;
        public Point3d point4;

        /// <summary>The patch moved by the matrix.</summary>
        public static BoundedPlane operator *(Matrix3d matrix, BoundedPlane plane)
        {
            return (BoundedPlane)plane.transformBy(matrix);
        }

        public BoundedPlane()
        {
        }

        /// <summary>Spans the rectangle of the two points and the parallel line through the third.</summary>
        public void Fit(Point3d p1, Point3d p2, Point3d onLine)
        {
            Vector3d along = (p2 - p1).normal();
            Vector3d offset = (onLine - p1) - (onLine - p1).dotProduct(along) * along;
            point1 = p1;
            point2 = p2;
            point3 = p2 + offset;
            point4 = p1 + offset;
            pointOnPlane = p1;
            directionU = p2 - p1;
            directionV = offset;
        }

        public BoundedPlane(Point3d pointOnPlane, Vector3d directionU, Vector3d directionV)
        {
            this.pointOnPlane = pointOnPlane;
            this.directionU = directionU;
            this.directionV = directionV;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.BoundedPlane; }
        }

        /// <summary>Whether the other patch lies in the same infinite plane.</summary>
        public bool isCoplanarTo(BoundedPlane other, Tol tol)
        {
            Vector3d normal = directionU.crossProduct(directionV).normal();
            Vector3d otherNormal = other.directionU.crossProduct(other.directionV).normal();
            return normal.crossProduct(otherNormal).length() <= tol.equalVector
                && System.Math.Abs((other.pointOnPlane - pointOnPlane).dotProduct(normal)) <= tol.equalPoint;
        }

        /// <summary>The patch moved by the matrix (its rectangle's corners as well).</summary>
        public BoundedPlane transformBy(Matrix3d matrix)
        {
            BoundedPlane moved = (BoundedPlane)Clone();
            moved.pointOnPlane = matrix * pointOnPlane;
            moved.directionU = matrix * directionU;
            moved.directionV = matrix * directionV;
            moved.point1 = matrix * point1;
            moved.point2 = matrix * point2;
            moved.point3 = matrix * point3;
            moved.point4 = matrix * point4;
            return moved;
        }

        /// <summary>A unit patch at the point, at right angles to the normal.</summary>
        public BoundedPlane(Point3d pointOnPlane, Vector3d normal)
        {
            this.pointOnPlane = pointOnPlane;
            directionU = normal.perpVector().normal();
            directionV = normal.normal().crossProduct(directionU);
        }

        /// <summary>The unbounded plane the patch lies on.</summary>
        public static explicit operator PlanarEnt(BoundedPlane plane)
        {
            return new Plane(plane.pointOnPlane, plane.normal);
        }

        /// <summary>The unit normal, U x V.</summary>
        public Vector3d normal
        {
            get { return directionU.crossProduct(directionV).normal(); }
        }

        /// <summary>The middle of the patch.</summary>
        public Point3d Center
        {
            get { return pointOnPlane + (directionU + directionV) * 0.5; }
        }

        /// <summary>The patch moved the distance along its normal.</summary>
        public Entity3d translateBy(double distance)
        {
            return translateBy(normal * distance);
        }

        public bool isParallelTo(BoundedPlane other, Tol tol)
        {
            return normal.crossProduct(other.normal).length() <= tol.equalVector;
        }

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return transformBy(matrix);
        }
    
        /// <summary>The patch turned by the angle (radians, right-handed) about the axis through the point.</summary>
        public Entity3d rotateBy(double angle, Vector3d axis, Point3d center)
        {
            BoundedPlane turned = (BoundedPlane)Clone();
            turned.pointOnPlane = pointOnPlane.rotateBy(angle, axis, center);
            turned.directionU = directionU.rotateBy(angle, axis);
            turned.directionV = directionV.rotateBy(angle, axis);
            turned.point1 = point1.rotateBy(angle, axis, center);
            turned.point2 = point2.rotateBy(angle, axis, center);
            turned.point3 = point3.rotateBy(angle, axis, center);
            turned.point4 = point4.rotateBy(angle, axis, center);
            return turned;
        }

        /// <summary>The plane the bounded plane lies in (always planar).</summary>
        public bool isPlanar(out Plane plane)
        {
            plane = new Plane(pointOnPlane, directionU.crossProduct(directionV));
            return true;
        }

        /// <summary>The plane through three points: at the first, spanned from it to the other two.</summary>
        public BoundedPlane(Point3d p1, Point3d p2, Point3d p3)
            : this(p1, p2 - p1, p3 - p1)
        {
        }
}
}
