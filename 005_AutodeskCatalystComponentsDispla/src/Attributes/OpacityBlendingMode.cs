/*
 * Mode values sit in the low four bits of the byte and options such as DisableClamp in the high
 * four; ANDing with ModeMask (0x0F) or OptionsMask (0xF0) separates them.
 */
namespace Autodesk.Catalyst.Components.Display.Attributes
{
    public enum OpacityBlendingMode : byte
    {
        Unknown     = 0,
        Averaged    = ( 1 << 0 ),
        Absolute    = ( 1 << 1 ),

        DisableClamp = ( 1 << 4 ),

        OptionsMask = ( 1 << 4 ) | ( 1 << 5 ) | ( 1 << 6 ) | ( 1 << 7 ),
        ModeMask    = ( 1 << 0 ) | ( 1 << 1 ) | ( 1 << 2 ) | ( 1 << 3 ),
    };
}
