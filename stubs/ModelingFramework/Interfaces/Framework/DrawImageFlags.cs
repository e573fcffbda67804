// Stand-in for the modelling framework: how a window's image is drawn (flag values are the callers').
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    [System.Flags]
    public enum DrawImageFlags
    {
        None = 0,
        Transparent = 1 << 0,
        AntiAliasing = 1 << 1,
    }
}
