// Stand-in for the modelling framework: how a paragraph is aligned horizontally.
namespace Autodesk.Catalyst.Components.Interfaces.Style
{
    public enum HorizontalAlignment
    {
        Center
    }
}
