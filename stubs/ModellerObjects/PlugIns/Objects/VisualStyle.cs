// Stand-in for the modeller's object model: the visual style a drawing view is rendered in.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum VisualStyle
    {
        Shaded,
        Realistic,
        Conceptual,
        Wireframe,
        Hidden,
        eRealistic = Realistic,
        eConceptual = Conceptual,
        eWireframe = Wireframe,
        eHidden = Hidden
    }
}
