using System.Windows.Automation;
using System.Threading;

namespace Cube.Utilities
{
    /// <summary>
    /// Synchoronize class
    /// </summary>
    public static class Synchronize
    {
        /// <summary>
        /// Neither constant is used by Wait; the sleep length comes only from the caller.
        /// </summary>
        private const int nDefaultTimeOut = 20000;
        private const int nInterval = 100;

        /// <summary>
        /// Wait for iTimeOut
        /// </summary>
        /// <param name="iTimeOut">waiting time in milliseconds</param>
        public static void Wait(int iTimeOut)
        {
            // Blocks the calling thread for the full time, with no early exit on any condition.
            Thread.Sleep(iTimeOut);
        }
    }
}
