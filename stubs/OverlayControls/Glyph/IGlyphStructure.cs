// Stand-in for the framework's overlay controls: marks a glyph or fly-out description of the product.
namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public interface IGlyphStructure
    {
    }
}
