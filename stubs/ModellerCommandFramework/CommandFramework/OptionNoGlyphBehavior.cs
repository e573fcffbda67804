// Stand-in for the modeller's command layer: a presentation behaviour of a generic option state
// (the options show no glyph).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class OptionNoGlyphBehavior
    {
    }
}
