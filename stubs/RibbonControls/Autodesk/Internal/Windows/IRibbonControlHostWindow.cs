// Stand-in for the ribbon library: the window a ribbon control is hosted in, which reports its moves,
// size changes and destruction to the ribbon.
using System;

namespace Autodesk.Internal.Windows
{
    public interface IRibbonControlHostWindow
    {
        event EventHandler<RibbonHostWindowSizeEventArgs> HostSizeChanged;
        event EventHandler Moved;
        event EventHandler Destroy;
    }
}
