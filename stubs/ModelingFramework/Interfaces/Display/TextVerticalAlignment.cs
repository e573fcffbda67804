// Stand-in for the modelling framework: vertical placement of a text label.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum TextVerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Baseline,
    }
}
