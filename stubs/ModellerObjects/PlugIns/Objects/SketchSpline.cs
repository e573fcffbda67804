// Stand-in for the modeller's object model: a sketch spline through its fit points.
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchSpline : SketchCurve
    {
        private readonly List<SketchPoint> mFitPoints = new List<SketchPoint>();

        public List<SketchPoint> FitPoints
        {
            get { return mFitPoints; }
        }

        /// <summary>The spline of the curve through its fit points (start and end are the first and last).</summary>
        public SketchSpline(Sketch sketch, NurbCurve3d curve, List<SketchPoint> fitPoints, bool bClosed)
        {
            Sketch = sketch;
            NurbCurve3d = curve;
            mFitPoints.AddRange(fitPoints);
            Closed = bClosed;
            if (fitPoints.Count > 0)
            {
                StartPoint = fitPoints[0];
                EndPoint = bClosed ? fitPoints[0] : fitPoints[fitPoints.Count - 1];
            }
            AddToSketch();
        }

        /// <summary>A spline projected from a model edge (its tag and the transform into the sketch kept).</summary>
        public SketchSpline(Sketch sketch, NurbCurve3d curve, TagIdType entityId, Matrix3d transform, SketchPoint startPoint, SketchPoint endPoint)
        {
            Sketch = sketch;
            NurbCurve3d = curve;
            EntityId = entityId;
            EntityTransform = transform;
            StartPoint = startPoint;
            EndPoint = endPoint;
            AddToSketch();
        }

        public NurbCurve3d NurbCurve3d { get; set; }

        /// <summary>Whether a drag moves the spline as a whole (its shape kept).</summary>
        public bool IsRigidForDrag { get; set; }

        public bool Closed { get; private set; }

        public TagIdType EntityId { get; private set; }

        public Matrix3d EntityTransform { get; private set; }

        public override Curve3d Curve3d
        {
            get { return NurbCurve3d; }
        }

        public override SketchPoints DeleteNominees
        {
            get
            {
                SketchPoints points = base.DeleteNominees;
                foreach (SketchPoint point in mFitPoints)
                {
                    if (!points.Contains(point))
                        points.Add(point);
                }
                return points;
            }
        }
    }
}
