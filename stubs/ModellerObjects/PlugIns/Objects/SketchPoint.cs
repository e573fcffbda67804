// Stand-in for the modeller's object model: a sketch point and the sketch it was made in.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchPoint : SketchGeometry
    {
        public SketchPoint(Point3d point, Sketch sketch)
        {
            Point = point;
            Sketch = sketch;
            if (sketch != null && !sketch.Points.Contains(this))
                sketch.Points.Add(this);
        }

        public SketchPoint(Point3d point, Sketch sketch, bool isProjected)
            : this(point, sketch)
        {
            IsProjected = isProjected;
        }

        private readonly List<SketchCurve> mCurveUses = new List<SketchCurve>();

        /// <summary>The curves that start, end or centre at the point.</summary>
        public List<SketchCurve> CurveUses
        {
            get { return mCurveUses; }
        }

        /// <summary>A point placed on its own, which stays when its curves are gone.</summary>
        public bool CanExistWithoutCurveUses { get; set; }

        /// <summary>True when the point may go with the curves: no other curve uses it and it cannot stand alone.</summary>
        public bool IsPurgeable(List<SketchCurve> curves)
        {
            if (CanExistWithoutCurveUses)
                return false;
            foreach (SketchCurve curve in mCurveUses)
            {
                if (!curves.Contains(curve))
                    return false;
            }
            return true;
        }

        public Point3d Point { get; set; }

        /// <summary>The point in its sketch's space.</summary>
        public Point3d Position
        {
            get { return Point; }
            set { Point = value; }
        }

        /// <summary>A point that may be merged with another (not a projected point).</summary>
        public bool IsShareablePoint
        {
            get { return !IsProjected; }
        }
    }
}
