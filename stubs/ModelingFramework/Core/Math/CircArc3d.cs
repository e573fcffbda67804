// Stand-in for the modelling framework's math library: a circular arc in the plane through center normal to normal, angles from refVec.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class CircArc3d : Curve3d
    {
        public Point3d center;
        public Vector3d normal;
        public Vector3d refVec;
        public double radius;
        public double startAng;
        public double endAng;

        public CircArc3d(Point3d center, Vector3d normal, Vector3d refVec, double radius, double startAng, double endAng)
        {
            this.center = center;
            this.normal = normal;
            this.refVec = refVec;
            this.radius = radius;
            this.startAng = startAng;
            this.endAng = endAng;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.CircularArc3d; }
        }
    

        /// <summary>The arc's angles, from the reference vector about the normal.</summary>
        public override Interval interval
        {
            get { return new Interval(startAng, endAng); }
        }

        public override Point3d evalPoint(double angle)
        {
            return center + refVec.normal().rotateBy(angle, normal.normal()) * radius;
        }

        public Point3d startPoint
        {
            get { return evalPoint(startAng); }
        }

        public Point3d endPoint
        {
            get { return evalPoint(endAng); }
        }

        /// <summary>True for a full circle (the sweep is a whole turn).</summary>
        public override bool isClosed()
        {
            return endAng - startAng >= 2 * System.Math.PI - Tol.defaultTol.equalVector;
        }

        /// <summary>The arc the matrix maps this one to (the radius scales with the reference vector).</summary>
        public CircArc3d transformBy(Matrix3d matrix)
        {
            Vector3d reference = matrix * refVec.normal();
            return new CircArc3d(matrix * center, matrix * normal, reference, radius * reference.length(), startAng, endAng);
        }

        protected override IEnumerable<Point3d> SamplePoints()
        {
            Vector3d n = normal.normal(), r = refVec.normal();
            double sweep = endAng - startAng;
            for (int i = 0; i <= 360; i++)
            {
                yield return center + r.rotateBy(startAng + sweep * i / 360, n) * radius;
            }
        }
    
        /// <summary>The full circle of the radius about center, normal to normal.</summary>
        public CircArc3d(Point3d center, Vector3d normal, double radius)
            : this(center, normal, normal.perpVector(), radius, 0, 2 * System.Math.PI)
        {
        }

        public CircArc3d(CircArc3d arc)
            : this(arc.center, arc.normal, arc.refVec, arc.radius, arc.startAng, arc.endAng)
        {
        }

        /// <summary>The arc from startPoint through pnt to endPoint.</summary>
        public CircArc3d(Point3d startPoint, Point3d pnt, Point3d endPoint)
            : this(startPoint, Vector3d.kAxisZ, Vector3d.kAxisX, 0, 0, 0)
        {
            Vector3d a = pnt - startPoint, b = endPoint - startPoint;
            Vector3d n = a.crossProduct(b);
            double nn = n.dotProduct(n);
            // circumcentre of the three points
            Vector3d toCenter = (b.crossProduct(n) * a.dotProduct(a) + n.crossProduct(a) * b.dotProduct(b)) / (2 * nn);
            center = startPoint + toCenter;
            normal = n.normal();
            radius = toCenter.length();
            refVec = (startPoint - center).normal();
            startAng = 0;
            endAng = Vector3d.getAngleBetweenVectors(refVec, endPoint - center, normal);
            if (endAng <= 0)
                endAng += 2 * System.Math.PI;
        }

        /// <summary>The angle of the point's foot on the circle, from the reference vector.</summary>
        public override double paramOf(Point3d point)
        {
            double angle = Vector3d.getAngleBetweenVectors(refVec, point - center, normal);
            while (angle < startAng - Tol.defaultTol.equalVector)
                angle += 2 * System.Math.PI;
            while (angle > startAng + 2 * System.Math.PI)
                angle -= 2 * System.Math.PI;
            return angle;
        }

        /// <summary>The arc's point nearest to the point: the foot on the circle when it lies within the sweep, else the nearer end.</summary>
        public Point3d closestPointTo(Point3d point, Tol tol)
        {
            double angle = paramOf(point);
            if (angle <= endAng + tol.equalVector)
                return evalPoint(angle);
            return startPoint.distanceTo(point) < endPoint.distanceTo(point) ? startPoint : endPoint;
        }

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return transformBy(matrix);
        }

        /// <summary>A circle lies in the plane through its centre normal to its axis.</summary>
        public bool isPlanar(ref Plane plane)
        {
            plane = new Plane(center, normal);
            return true;
        }
    }
}
