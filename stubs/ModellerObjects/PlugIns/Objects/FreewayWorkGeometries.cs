// Stand-in for the modeller's object model: a component's work-geometry group (the browser folder its
// work planes are listed under); hiding it hides the planes in it.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkGeometries
    {
        public bool Visible { get; set; } = true;
    }
}
