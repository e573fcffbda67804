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
            AddToSketch();
        }

        /// <summary>The unbounded line through the two points.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Line3d Line3d
        {
            get { return new Autodesk.Catalyst.Components.Core.Math.Line3d(StartPoint.Point, EndPoint.Point - StartPoint.Point); }
        }

        /// <summary>The segment between the two points.</summary>
        public Autodesk.Catalyst.Components.Core.Math.LineSeg3d LineSeg3d
        {
            get { return new Autodesk.Catalyst.Components.Core.Math.LineSeg3d(StartPoint.Point, EndPoint.Point); }
        }

        public override Autodesk.Catalyst.Components.Core.Math.Curve3d Curve3d
        {
            get { return LineSeg3d; }
        }
    }
}
