// Stand-in for the ribbon library: a button of the info center toolbar was clicked.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class InfoToolbarItemClickedEventArgs : EventArgs
    {
    }
}
