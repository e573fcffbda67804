// Stand-in for PowerPoint's automation interop: the shapes of a slide.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Shapes
    {
        Shape AddTextEffect(MsoPresetTextEffect PresetTextEffect, string Text, string FontName, float FontSize, MsoTriState FontBold,
            MsoTriState FontItalic, float Left, float Top);
        Shape AddLabel(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
    }
}
