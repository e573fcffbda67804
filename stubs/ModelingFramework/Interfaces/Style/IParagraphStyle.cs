// Stand-in for the modelling framework: a font style that also aligns its paragraph.
namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public interface IParagraphStyle : IFontStyle
    {
        HorizontalAlignment HorizontalAlign { get; set; }
        VerticalAlignment VerticalAlign { get; set; }
    }
}
