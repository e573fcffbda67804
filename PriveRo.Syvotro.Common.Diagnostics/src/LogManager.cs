using System;
using System.Diagnostics;

namespace PriveRo.Syvotro.Common.Diagnostics.Logging
{
    /// <summary>
    /// Writes log entries to the trace listeners, filed under their category.
    /// </summary>
    public static class LogManager
    {
        public static void Write(string message, string category, TraceEventType eventType)
        {
            Trace.WriteLine(String.Format("{0:u} {1}: {2}", DateTime.Now, eventType, message), category);
        }
    }
}
