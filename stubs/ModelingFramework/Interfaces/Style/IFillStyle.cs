// Stand-in for the modelling framework: a style that gives an area its fill colour.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public interface IFillStyle : IStyle
    {
        Color FillColor { get; set; }
    }
}
