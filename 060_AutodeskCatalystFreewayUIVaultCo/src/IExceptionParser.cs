using System;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Interface for classes that can parse exceptions and return readable messages to user.
    /// </summary>
    public interface IExceptionParser
    {
        /// <summary>
        /// Returns friendly error message to the user.
        /// </summary>
        /// <param name="ex">Thrown exception</param>
        string GetMessage(Exception ex);
    }
}
