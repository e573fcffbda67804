// Stand-in for the ribbon library: a help request from the info center.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class HelpEventArgs : EventArgs
    {
    }
}
