// Stand-in for the modelling framework: a display style (line, arrow, text, fill) of a document.
namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public interface IStyle
    {
    }
}
