/*
 * Event arguments that carry no data beyond EventArgs.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public class TerminateProcessEventArgs : EventArgs
    {
        public TerminateProcessEventArgs()
        {
        }
    }
}
