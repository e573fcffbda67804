// Stand-in for the ribbon library: the side of the window the ribbon is docked to.

namespace Autodesk.Internal.Windows
{
    public enum RibbonDock
    {
        Top,
        Left,
        Right,
        Bottom,
        TOP = Top
    }
}
