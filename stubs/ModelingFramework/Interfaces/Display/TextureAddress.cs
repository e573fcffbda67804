// Stand-in for the modelling framework: how texture coordinates outside 0..1 are treated.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum TextureAddress
    {
        Wrap = 0,
        Mirror = 1,
        Clamp = 2,
        Border = 3,
        MirrorOnce,
        Decal,
    }
}
