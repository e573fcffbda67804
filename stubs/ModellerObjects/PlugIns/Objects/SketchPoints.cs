// Stand-in for the modeller's object model: the points of a sketch (or a set of them).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchPoints : List<SketchPoint>
    {
        /// <summary>Adds the point unless it is already here.</summary>
        public new void Add(SketchPoint point)
        {
            if (!Contains(point))
                base.Add(point);
        }
    }
}
