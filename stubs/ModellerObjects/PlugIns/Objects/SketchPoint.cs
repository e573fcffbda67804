// Stand-in for the modeller's object model: a sketch point and the sketch it was made in.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchPoint : SketchGeometry
    {
        public SketchPoint(Point3d point, Sketch sketch)
        {
            Point = point;
            Sketch = sketch;
        }

        public Point3d Point { get; set; }

        public Sketch Sketch { get; set; }
    }
}
