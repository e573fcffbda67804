// Stand-in for the modeller's object model: a sketch ellipse or elliptical arc.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchEllipArc : SketchCurve
    {
        /// <summary>A whole ellipse about the centre point.</summary>
        public SketchEllipArc(SketchPoint centerPoint, Vector3d majorAxis, Vector3d minorAxis)
        {
            CenterPoint = centerPoint;
            MajorAxis = majorAxis;
            MinorAxis = minorAxis;
            Sketch = centerPoint.Sketch;
            AddToSketch();
        }

        /// <summary>The arc of the ellipse from the start to the end point (increasing angle parameter).</summary>
        public SketchEllipArc(SketchPoint centerPoint, Vector3d majorAxis, Vector3d minorAxis, SketchPoint startPoint, SketchPoint endPoint)
        {
            CenterPoint = centerPoint;
            MajorAxis = majorAxis;
            MinorAxis = minorAxis;
            StartPoint = startPoint;
            EndPoint = endPoint;
            Sketch = centerPoint.Sketch;
            AddToSketch();
        }

        public SketchPoint CenterPoint { get; set; }

        public Vector3d MajorAxis { get; set; }

        public Vector3d MinorAxis { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public EllipArc3d EllipArc3d
        {
            get
            {
                if (StartPoint == null || EndPoint == null)
                    return new EllipArc3d(CenterPoint.Point, MajorAxis, MinorAxis);
                double start = AngleOf(StartPoint.Point), end = AngleOf(EndPoint.Point);
                if (end <= start + Tol.defaultTol.equalVector)
                    end += 2 * System.Math.PI;
                return new EllipArc3d(CenterPoint.Point, MajorAxis, MinorAxis, start, end);
            }
        }

        public override Curve3d Curve3d
        {
            get { return EllipArc3d; }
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

        // The angle parameter of a point of the ellipse, from 0 to 2 pi.
        private double AngleOf(Point3d point)
        {
            Vector3d d = point - CenterPoint.Point;
            double angle = System.Math.Atan2(d.dotProduct(MinorAxis) / MinorAxis.lengthSqrd(), d.dotProduct(MajorAxis) / MajorAxis.lengthSqrd());
            return angle < 0 ? angle + 2 * System.Math.PI : angle;
        }
    }
}
