// Stand-in for the modeller's object model: the curves of a sketch.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchCurves : List<SketchCurve>
    {
        /// <summary>Adds the curve unless it is already here.</summary>
        public new void Add(SketchCurve curve)
        {
            if (!Contains(curve))
                base.Add(curve);
        }
    }
}
