// Stand-in for the modeller's object model: a sketch line between two sketch points.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchLine : SketchCurve
    {
        public SketchLine(SketchPoint startPoint, SketchPoint endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Sketch = startPoint.Sketch;
        }

        public SketchPoint StartPoint { get; set; }

        public SketchPoint EndPoint { get; set; }
    }
}
