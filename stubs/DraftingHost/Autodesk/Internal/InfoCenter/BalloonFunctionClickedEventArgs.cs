// Stand-in for the info center's balloon link click arguments.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class BalloonFunctionClickedEventArgs : EventArgs
    {
        internal BalloonFunctionClickedEventArgs(string action)
        {
            Action = action;
        }

        public string Action { get; private set; }
    }
}
