/*
 * Severity levels passed to the BaseException-derived exceptions, from none to critical.
 */
namespace PriveRo.Syvotro.Common
{
    public enum ErrorLevel
    {
        None,
        Warning,
        Error,
        CriticalError
    }
}
