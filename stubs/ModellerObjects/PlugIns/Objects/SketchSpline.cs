// Stand-in for the modeller's object model: a sketch spline through its fit points.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchSpline : SketchCurve
    {
        private readonly List<SketchPoint> mFitPoints = new List<SketchPoint>();

        public List<SketchPoint> FitPoints
        {
            get { return mFitPoints; }
        }
    }
}
