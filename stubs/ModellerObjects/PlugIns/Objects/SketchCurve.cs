// Stand-in for the modeller's object model: base of the sketch curves.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public abstract class SketchCurve : SketchGeometry
    {
        /// <summary>The curve's geometry in its sketch's space (none for the kinds that hold no geometry here).</summary>
        public virtual Autodesk.Catalyst.Components.Core.Math.Curve3d Curve3d
        {
            get { return null; }
        }

        // A curve that has collapsed, e.g. to zero length.
        public bool Degenerate { get; set; }

        /// <summary>A curve with start and end points (not a whole circle or ellipse).</summary>
        public bool Bounded
        {
            get { return mStartPoint != null && mEndPoint != null; }
        }

        private SketchPoint mStartPoint;
        private SketchPoint mEndPoint;
        private bool mInSketch;

        public SketchPoint StartPoint
        {
            get { return mStartPoint; }
            set { Reattach(mStartPoint, value); mStartPoint = value; }
        }

        public SketchPoint EndPoint
        {
            get { return mEndPoint; }
            set { Reattach(mEndPoint, value); mEndPoint = value; }
        }

        /// <summary>The points that may go when the curve goes: its end points and the points it is built on.</summary>
        public virtual SketchPoints DeleteNominees
        {
            get
            {
                SketchPoints points = new SketchPoints();
                foreach (SketchPoint point in new[] { mStartPoint, mEndPoint })
                {
                    if (point != null && !points.Contains(point))
                        points.Add(point);
                }
                return points;
            }
        }

        /// <summary>Puts the new curve into its sketch and records it on its points.</summary>
        protected void AddToSketch()
        {
            if (Sketch == null)
                return;
            foreach (SketchPoint point in DeleteNominees)
            {
                if (!point.CurveUses.Contains(this))
                    point.CurveUses.Add(this);
            }
            if (!Sketch.Curves.Contains(this))
                Sketch.Curves.Add(this);
            mInSketch = true;
        }

        // A point swapped on a curve in the sketch moves the curve's use to the new point.
        protected void Reattach(SketchPoint oldPoint, SketchPoint newPoint)
        {
            if (!mInSketch || oldPoint == newPoint)
                return;
            if (oldPoint != null)
                oldPoint.CurveUses.Remove(this);
            if (newPoint != null && !newPoint.CurveUses.Contains(this))
                newPoint.CurveUses.Add(this);
        }
    }
}
