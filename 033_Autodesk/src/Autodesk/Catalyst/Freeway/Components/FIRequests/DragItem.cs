/*
 * Records sketch edits made by a drag so they can be undone and redone. Each item captures a
 * sketch entity together with the values it had when the item was built, and its Undo swaps those
 * values with the entity's current ones. Because every Undo exchanges rather than overwrites, a
 * second call puts the later state back, which is why the base Redo simply calls Undo again.
 * ReplacePointItem applies the same toggle to a point substitution, rewiring the listed curves and
 * swapping its two point fields. Items must be built before the change they record is made, and
 * Undo and Redo calls must alternate.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class DragPointItem: DragItem
    {
        public DragPointItem(SketchPoint point)
        {
            // Taken before the drag is applied, so the first Undo puts the point back.
            mPoint = point;
            mPosition = point.Position;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        /// <summary>
        /// Swaps the stored and current positions. If the point was at (0,0,0) when the item was
        /// built and was dragged to (5,2,0), Undo moves it to (0,0,0) and keeps (5,2,0), so the
        /// next call (Redo) moves it back. A null point makes this a no-op.
        /// </summary>
        public override void Undo()
        {
            var point = mPoint;
            if (point != null)
            {
                var position = point.Position;
                mPoint.Position = mPosition;
                mPosition = position;
            }
        }
        
        private SketchPoint mPoint;
        private Point3d mPosition;

    }
    /// <summary>
    /// Records one sketch point being substituted for another on a set of curves. The constructor
    /// changes nothing, and the first Undo makes the listed curves use replacementPoint in place of
    /// pointToReplace.
    /// </summary>
    public class ReplacePointItem: DragItem
    {
        public ReplacePointItem(SketchPoint pointToReplace, SketchPoint replacementPoint, List<SketchCurve> curvesToModify)
        {
            mPointToReplace = pointToReplace;
            mReplacementPoint = replacementPoint;
            mCurvesToModify = curvesToModify;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        /// <summary>
        /// Does nothing unless both points are set and pointToReplace belongs to a sketch.
        /// </summary>
        public override void Undo()
        {
            var pointToReplace = mPointToReplace;
            if (pointToReplace != null && mReplacementPoint != null)
            {
                var sketch = pointToReplace.Sketch;
                if (sketch != null && mPointToReplace.Sketch == sketch)
                {
                    // The replacement may have been removed from the sketch by an earlier call, so
                    // it is re-added before any curve refers to it, and the Contains check keeps
                    // it from being added twice.
                    if (!sketch.Points.Contains(mReplacementPoint))
                        sketch.Points.Add(mReplacementPoint);
                   
                    // Only curves in the captured list are rewired. Start and end points are
                    // checked only on bounded curves, while circular and elliptical arc centers
                    // are checked on every curve of those kinds.
                    foreach (var curve in mCurvesToModify)
                    {
                        if (curve.Bounded)
                        {
                            if (curve.StartPoint == mPointToReplace)
                                curve.StartPoint = mReplacementPoint;
                            if (curve.EndPoint == mPointToReplace)
                                curve.EndPoint = mReplacementPoint;
                        }
                        var circle = curve as SketchCircArc;
                        if (circle != null && circle.CenterPoint == mPointToReplace)
                            circle.CenterPoint = mReplacementPoint;

                        var ellipse = curve as SketchEllipArc;
                        if (ellipse != null && ellipse.CenterPoint == mPointToReplace)
                            ellipse.CenterPoint = mReplacementPoint;
                    }

                    // A point left with no curve uses is dropped from the sketch unless it may
                    // stand alone, and the re-add step above restores it if the next call swaps it
                    // back in.
                    if (mPointToReplace.CurveUses.Count == 0 && !mPointToReplace.CanExistWithoutCurveUses)
                    {
                        sketch.Points.Remove(mPointToReplace);
                    }

                    // Swapping the roles makes the next call reverse this one, moving the same
                    // curves back to the original point.
                    var temp = mPointToReplace;
                    mPointToReplace = mReplacementPoint;
                    mReplacementPoint = temp;
                }
            }
        }
        
        private SketchPoint mPointToReplace;
        private SketchPoint mReplacementPoint;
        private List<SketchCurve> mCurvesToModify;

    }
    public class DragCircleItem: DragItem
    {
        public DragCircleItem(SketchCircArc circle)
        {
            mCircle = circle;
            mRadius = circle.Radius;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        /// <summary>
        /// Exchanges the stored and current radius. With a stored radius of 10 and a current radius
        /// of 15, the circle gets radius 10 and the item keeps 15, so a repeat call toggles back.
        /// </summary>
        public override void Undo()
        {
            var circle = mCircle;
            if (circle != null)
            {
                var radius = circle.Radius;
                mCircle.Radius = mRadius;
                mRadius = radius;
            }
        }
        
        private SketchCircArc mCircle;
        private double mRadius;
        
    }
    public class DragEllipseItem: DragItem
    {
        public DragEllipseItem(SketchEllipArc ellipse)
        {
            mEllipse = ellipse;
            mMajorAxis = ellipse.MajorAxis;
            mMinorAxis = ellipse.MinorAxis;
            mStartAngle = ellipse.StartAngle;
            mEndAngle = ellipse.EndAngle;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        /// <summary>
        /// Each of the four values is exchanged on its own with the same read, assign and store
        /// steps, so after the call the item holds the shape it just replaced.
        /// </summary>
        public override void Undo()
        {
            var ellipse = mEllipse;
            if (ellipse != null)
            {
                var majorAxis = ellipse.MajorAxis;
                mEllipse.MajorAxis = mMajorAxis;
                mMajorAxis = majorAxis;
                
                var minorAxis = mEllipse.MinorAxis;
                mEllipse.MinorAxis = mMinorAxis;
                mMinorAxis = minorAxis;

                var startAngle = mEllipse.StartAngle;
                mEllipse.StartAngle = mStartAngle;
                mStartAngle = startAngle;

                var endAngle = mEllipse.EndAngle;
                mEllipse.EndAngle = mEndAngle;
                mEndAngle = endAngle;
            }
        }
        
        private SketchEllipArc mEllipse;
        private Vector3d mMajorAxis;
        private Vector3d mMinorAxis;
        private double mStartAngle;
        private double mEndAngle;
    }
    /// <summary>
    /// Records the spline's NURBS curve as read from NurbCurve3d when the item is built.
    /// </summary>
    public class DragSplineItem: DragItem
    {
        public DragSplineItem(SketchSpline spline)
        {
            mSpline = spline;
            mCurve = spline.NurbCurve3d;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        /// <summary>
        /// Exchanges the held curve with the spline's current one, so repeated calls alternate
        /// between the two.
        /// </summary>
        public override void Undo()
        {
            var spline = mSpline;
            if (spline != null)
            {
                var curve = spline.NurbCurve3d;
                mSpline.NurbCurve3d = mCurve;
                mCurve = curve;
            }
        }
        private SketchSpline mSpline;
        private NurbCurve3d mCurve;
    }

    /// <summary>
    /// Base for drag records, where each subclass holds both the entity and the value to restore.
    /// </summary>
    public abstract class DragItem
    {
        /// <summary>
        /// Every Undo shown here swaps stored and current values, so running it again reapplies the
        /// change. Subclasses can override this.
        /// </summary>
        public virtual void Redo()
        {
            Undo();
        }

        public abstract void Undo();

        public abstract uint Size
        {
            get;
        }
    }
}
