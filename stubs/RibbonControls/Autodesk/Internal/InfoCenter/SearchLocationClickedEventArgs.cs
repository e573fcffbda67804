// Stand-in for the ribbon library: a search location was picked in the info center's drop-down.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class SearchLocationClickedEventArgs : EventArgs
    {
    }
}
