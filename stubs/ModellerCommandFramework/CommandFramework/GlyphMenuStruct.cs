// Stand-in for the modeller's command layer: one option of a glyph's fly-out menu, known by its
// option text (shown as its menu text) and placed at a position of the glyph row.
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GlyphMenuStruct : FreewayOptionGlyphMenuStruct
    {
        public GlyphMenuStruct(string optionId, GlyphPositionEnum position)
            : base(optionId, optionId, position)
        {
        }
    }
}
