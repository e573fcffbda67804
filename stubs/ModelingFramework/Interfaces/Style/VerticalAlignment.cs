// Stand-in for the modelling framework: how a paragraph is aligned vertically.
namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public enum VerticalAlignment
    {
        Middle
    }
}
