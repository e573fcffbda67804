// Stand-in for the ribbon library: an info center toolbar control that was clicked.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class InfoToolbarItemEventArgs : EventArgs
    {
    }
}
