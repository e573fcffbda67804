// Stand-in for the modelling framework: the format of a text label's string.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum TextFormat
    {
        NotSpecified,
        RTF,
    }
}
