// Stand-in for Excel's automation interop: the drawing objects of a sheet.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public interface Shapes
    {
        Shape AddLine(float BeginX, float BeginY, float EndX, float EndY);
        Shape AddTextEffect(MsoPresetTextEffect PresetTextEffect, string Text, string FontName, float FontSize, MsoTriState FontBold,
            MsoTriState FontItalic, float Left, float Top);
    }
}
