// Stand-in for the modelling framework: where a text label sits against its position.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right,
        Top,
        Bottom,
        Baseline,
    }
}
