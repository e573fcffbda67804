// Stand-in for the ribbon library: the item whose tooltip opened or closed.
using System;

namespace Autodesk.Windows
{
    public class RibbonItemToolTipEventArgs : EventArgs
    {
        public RibbonItem Item { get; set; }
        public bool IsFirstTime { get; set; }
    }
}
