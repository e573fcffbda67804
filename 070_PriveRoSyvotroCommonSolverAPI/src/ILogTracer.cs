/*
 * Contract for tracing error and warning messages and for formatting message text.
 */
namespace PriveRo.Syvotro.Common.SolverAPI
{
    public interface ILogTracer
    {
        void TraceErrorMessage(string message);
        void TraceWarningMessage(string message);
        string CreateTraceMessage(string message);
    }
}
