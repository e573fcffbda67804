// Stand-in for the modelling framework's Win32 wrappers: the window message numbers the callers post.
namespace Autodesk.Catalyst.Components.Core.Win32
{
    public static class Constants
    {
        public enum WM : uint
        {
            CLOSE = 0x0010,
        }
    }
}
