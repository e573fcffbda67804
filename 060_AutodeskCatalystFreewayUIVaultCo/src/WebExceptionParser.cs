using System;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Default Exception Parsing routines
    /// </summary>
    public class WebExceptionParser
        : IExceptionParser
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebExceptionParser"/> class.
        /// </summary>
        public WebExceptionParser()
            : base()
        {
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <returns></returns>
        public string GetMessage(Exception ex)
        {
            // A null exception gives a null message.
            string result = null;

            if (ex != null)
            {
                // Only WSE response-processing failures are unwrapped, down to the innermost
                // exception. All other exceptions report their own Message.
                if (ex is Microsoft.Web.Services3.ResponseProcessingException)
                {
                    while (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                    }
                }

                result = ex.Message;
            }

            return result;
        }
    }
}
