// Stand-in for the framework's overlay controls: the state a glyph is updated to.
namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public enum GlyphState
    {
        Default,
        Highlighted,
        Hidden
    }
}
