using System;
using System.Collections;

// The C++ runtime's managed module support that Module1's start-up and unload code uses; each mixed
// assembly carries its own copy.
namespace CrtImplementationDetails
{
    /// <summary>
    /// The type whose module is this assembly's module (Module1.GetThisModuleHandle).
    /// </summary>
    internal static class ThisModule
    {
    }

    internal static class Progress
    {
        /// <summary>
        /// How far a start-up or unload step has come; zero is "not started".
        /// </summary>
        internal enum State
        {
            Uninitialized
        }
    }

    /// <summary>
    /// Raised when the module fails to load.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Raised when a second exception occurs while the module's load failure is being handled.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; private set; }
    }

    /// <summary>
    /// Runs the handlers added with AddHandler when the domain unloads or the process exits, last
    /// added first.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private ModuleUninitializer()
        {
            EventHandler handler = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (this)
                Push(handler);
        }

        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (this)
                foreach (EventHandler handler in this)
                    handler(source, arguments);
        }
    }
}
