/*
 * Carries one exception, fixed at construction, to error handlers such as the project Opened
 * event.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public class ErrorEventArgs : EventArgs
    {
        private Exception error;

        public ErrorEventArgs(Exception error)
        {
            this.error = error;
        }

        public Exception Error
        {
            get { return this.error; }
        }
    }
}
