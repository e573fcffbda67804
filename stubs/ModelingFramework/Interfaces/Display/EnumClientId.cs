// Stand-in for the modelling framework: client ids of attributes that apply to lines, to shaded
// geometry, or (or-ed) to both.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    [System.Flags]
    public enum EnumClientId : byte
    {
        LineSet = 0x10,
        Shaded = 0x20,
    }
}
