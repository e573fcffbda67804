// Stand-in for the ribbon library: the new size of a window of the ribbon (such as its panel pop-up).
using System;
using System.Windows;

namespace Autodesk.Internal.Windows
{
    public class RibbonWindowSizeEventArgs : EventArgs
    {
        public RibbonWindowSizeEventArgs(Size size)
        {
            Size = size;
        }

        public Size Size { get; private set; }
    }
}
