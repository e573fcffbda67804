// Stand-in for the ribbon library: the info center palette was launched.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class IcLaunchEventArgs : EventArgs
    {
    }
}
