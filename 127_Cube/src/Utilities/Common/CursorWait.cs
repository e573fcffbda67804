using System;
using System.Windows.Forms;
using System.Windows.Input;

namespace Cube.Utilities.Common
{
    /// <summary>
    /// The CursorWait class encapsulates the code that is executed in wait cursor.
    /// It sets the current cursor to Cursors.AppStarting on start wait, 
    /// and restores the cursor to Cursors.Default on end wait.
    /// 
    /// You must use it with "using" keyword to make sure the cursor will be restored if you 
    /// exit early from the method, such as "Return", etc.
    /// 
    /// Here is a typical usage:
    /// 
    ///     using (CursorWait cursorWait = new CursorWait())
    ///     {
    ///         cursorWait.StartWaiting("Waiting for..");
    ///         // do some work...
    ///     }
    /// </summary>
    public class CursorWait : IDisposable
    {
        private string message;
        private static int _waitCount = 0;
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        public CursorWait()
        {
        }

        /// <summary>
        /// Define the StartWaiting method, which can show the wait cursor during
        /// the process
        /// </summary>
        /// <param name="message">The wait message</param>
        public void StartWaiting(string message)
        {
            lock (_lockObject)
            {
                // Only the outermost StartWaiting sets the cursor and stores the message; nested
                // waits only increase the count.
                if (_waitCount == 0)
                {
                    this.message = message;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.AppStarting;
                }

                _waitCount++;
            }
        }

        /// <summary>
        /// Defines the Dispose method, which is called when the object is disposed
        /// It will set the wait cursor back to the arrow cursor
        /// </summary>
        public void Dispose()
        {
            lock (_lockObject)
            {
                // The count is decremented even when StartWaiting was never called, so such a
                // Dispose drives the shared count below zero and the cursor is never restored.
                _waitCount--;
                if (_waitCount == 0)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                // There is no finalizer, so this call has no effect on cleanup.
                GC.SuppressFinalize(this);
            }
        }
    }
}
