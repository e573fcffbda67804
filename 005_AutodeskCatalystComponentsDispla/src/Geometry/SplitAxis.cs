/*
 * Axis of a split; none is the zero value and enum default.
 */
namespace Autodesk.Catalyst.Components.Display.Geometry
{
    public enum SplitAxis : byte
    {
        none,
        x,
        y,
        z
    }
}
