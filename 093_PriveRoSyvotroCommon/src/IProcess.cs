/*
 * Long-running process that exposes progress and a description, can be terminated, and raises an
 * event on termination.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Процесс обработки
    /// </summary>
    public interface IProcess : IDisposable
    {
        double ProcessProgress { get; }

        string ProcessDescription { get; }

        void TerminateProcess();

        event EventHandler<TerminateProcessEventArgs> TerminateProcessEvent;
    }
}
