// Stand-in for the ribbon library: the new size of the ribbon's host window.
using System;
using System.Windows;

namespace Autodesk.Internal.Windows
{
    public class RibbonHostWindowSizeEventArgs : EventArgs
    {
        public RibbonHostWindowSizeEventArgs(Size size)
        {
            Size = size;
        }

        public Size Size { get; private set; }
    }
}
