// Stand-in for the modelling framework: the unit of a text label's size.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum SizeUnitEnum
    {
    }
}
