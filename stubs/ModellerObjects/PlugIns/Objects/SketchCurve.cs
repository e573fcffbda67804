// Stand-in for the modeller's object model: base of the sketch curves.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public abstract class SketchCurve : SketchGeometry
    {
        public Sketch Sketch { get; set; }

        // A curve that has collapsed, e.g. to zero length.
        public bool Degenerate { get; set; }
    }
}
