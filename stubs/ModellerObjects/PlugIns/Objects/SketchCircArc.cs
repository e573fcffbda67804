// Stand-in for the modeller's object model: a sketch circle or circular arc.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchCircArc : SketchCurve
    {
        public SketchPoint CenterPoint { get; set; }

        public Vector3d Normal { get; set; }

        public double Radius { get; set; }

        /// <summary>The full circle, or the arc counter-clockwise about the normal from the start to the end point.</summary>
        public override Curve3d Curve3d
        {
            get { return CenterPoint == null ? null : CircArc3d; }
        }

        public CircArc3d CircArc3d
        {
            get
            {
                if (StartPoint == null || EndPoint == null)
                    return new CircArc3d(CenterPoint.Point, Normal, Radius);
                Vector3d start = StartPoint.Point - CenterPoint.Point;
                double sweep = Vector3d.getAngleBetweenVectors(start, EndPoint.Point - CenterPoint.Point, Normal);
                if (sweep <= Tol.defaultTol.equalVector)
                    sweep = 2 * System.Math.PI;
                return new CircArc3d(CenterPoint.Point, Normal.normal(), start.normal(), start.length(), 0, sweep);
            }
        }

        /// <summary>A circle about the centre point.</summary>
        public SketchCircArc(SketchPoint centerPoint, Vector3d normal, double radius)
        {
            CenterPoint = centerPoint;
            Normal = normal;
            Radius = radius;
            Sketch = centerPoint.Sketch;
            AddToSketch();
        }

        /// <summary>The arc about the centre point, counter-clockwise about the normal from the start to the end point.</summary>
        public SketchCircArc(SketchPoint centerPoint, Vector3d normal, SketchPoint startPoint, SketchPoint endPoint)
        {
            CenterPoint = centerPoint;
            Normal = normal;
            StartPoint = startPoint;
            EndPoint = endPoint;
            Radius = startPoint.Point.distanceTo(centerPoint.Point);
            Sketch = centerPoint.Sketch;
            AddToSketch();
        }

        /// <summary>The arc from the start point through the position to the end point; its centre point is made here.</summary>
        public SketchCircArc(Vector3d normal, SketchPoint startPoint, Point3d throughPoint, SketchPoint endPoint)
        {
            CircArc3d arc = new CircArc3d(startPoint.Point, throughPoint, endPoint.Point);
            Sketch = startPoint.Sketch;
            CenterPoint = new SketchPoint(arc.center, Sketch);
            Radius = arc.radius;
            if (arc.normal.dotProduct(normal) >= 0)
            {
                Normal = normal;
                StartPoint = startPoint;
                EndPoint = endPoint;
            }
            else
            {
                Normal = -normal;
                StartPoint = endPoint;
                EndPoint = startPoint;
            }
            AddToSketch();
        }

        public override SketchPoints DeleteNominees
        {
            get
            {
                SketchPoints points = base.DeleteNominees;
                if (CenterPoint != null && !points.Contains(CenterPoint))
                    points.Add(CenterPoint);
                return points;
            }
        }
    
        /// <summary>Whether it is a full circle (no start and end point).</summary>
        public bool IsCircle
        {
            get { return StartPoint == null || EndPoint == null; }
        }
    }
}
