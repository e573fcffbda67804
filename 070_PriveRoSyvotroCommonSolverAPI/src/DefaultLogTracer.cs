/*
 * Formats a message with an optional format string and writes it to LogManager under a fixed
 * category, as an error or a warning. Because it derives from MarshalByRefObject, another
 * AppDomain can call it through a proxy.
 */
using System;
using System.Diagnostics;

using PriveRo.Syvotro.Common.Diagnostics.Logging;

namespace PriveRo.Syvotro.Common.SolverAPI
{
    [Serializable]
    public class DefaultLogTracer : MarshalByRefObject, ILogTracer
    {
        public DefaultLogTracer(string traceCategory, string stringFormat)
        {
            TraceCategory = traceCategory;
            StringFormat = stringFormat;
        }

        public string TraceCategory { get; private set; }

        public string StringFormat { get; private set; }

        #region ILogTracer Members

        public void TraceErrorMessage(string message)
        {
            LogManager.Write(CreateTraceMessage(message), TraceCategory, TraceEventType.Error);
        }

        public void TraceWarningMessage(string message)
        {
            LogManager.Write(CreateTraceMessage(message), TraceCategory, TraceEventType.Warning);
        }

        public string CreateTraceMessage(string message)
        {
            // A null or empty format passes the text through unchanged. Otherwise the text fills
            // {0}: the format "[Solver] {0}" with "x" gives "[Solver] x".
            if (string.IsNullOrEmpty(StringFormat))
            {
                return message;
            }

            return string.Format(StringFormat, message);
        }

        #endregion
    }
}
