// Stand-in for the modelling framework: a style that gives text its font.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public interface IFontStyle : IStyle
    {
        float FontSize { get; set; }
        string FontFamily { get; set; }
        Color FontColor { get; set; }
        FontStyle FontFormat { get; set; }
    }
}
