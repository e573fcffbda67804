// Stand-in for the modelling framework: a style that gives a line its weight and colour.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public interface ILineStyle : IStyle
    {
        float LineWeight { get; set; }
        Color LineColor { get; set; }
    }
}
