using System;
using System.ServiceModel;
using Cube.Logger;

namespace Cube.Recorder
{
    /// <summary>
    /// This class uses the IContextChannel which labels which controls the communications
    ///  channel between client and host. It wraps the IContextChannel interface which is
    ///  used to control the context continuation of the connection to the host.
    /// </summary>
    /// <typeparam name="TInterface">The service interface which includes the callback contracts.</typeparam>
    /// <typeparam name="TCallbackInterface">The callback contracts that relate to the service..</typeparam>
    public class DuplexContextController<TInterface, TCallbackInterface> where TInterface : class
    {
        /// <summary>
        /// Seconds; also the value that Get compares against before resetting the timeout.
        /// </summary>
        private const int DefaultTimeout = 60;

        private IContextChannel _context;

        private TInterface _interfaceInstance;

        private int _pid;

        private readonly object _callbackTarget;

        public DuplexContextController(object callbackTarget)
        {
            _callbackTarget = callbackTarget;
        }

        /// <summary>
        /// Private accessor for the context object. Used internally to clean up communications,
        ///  using either the communications object's Close function, or simply by
        ///  releasing its reference.
        /// </summary>
        private IContextChannel Context
        {
            get { return _context; }
            // Setting replaces the current channel: it unhooks events first so closing the old one
            // does not fire ContextClosed and reenter this setter.
            set
            {
                if (_context != null)
                {
                    _context.Closed -= ContextClosed;
                    _context.Faulted -= ContextFaulted;

                    // Cleared before closing so a failed close still leaves no cached proxy
                    // pointing at the old channel.
                    _interfaceInstance = default(TInterface);

                    try
                    {
                        if (_context.State == CommunicationState.Opened)
                        {
                            ((ICommunicationObject)_context).Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Close errors are logged and swallowed so the swap to the new value still
                        // happens.
                        RunTimeOutput.LogFail(RunTimeOutput.GetExceptionText(ex));
                    }
                }
                _context = value;

                if (_context == null)
                {
                    return;
                }
                _context.Closed += ContextClosed;
                _context.Faulted += ContextFaulted;
            }
        }

        /// <summary>
        /// Gets a configured IContextChannel when called with the appropriate
        /// hostProcessId (to filter the potentially multiple hosts we must connect to this one).
        /// </summary>
        /// <param name="hostProcessId">The ID of the process where the service is hosted.</param>
        /// <returns>The client channel.</returns>
        public TInterface Get(int hostProcessId)
        {
            return Get(hostProcessId, DefaultTimeout);
        }

        /// <summary>
        /// Gets a configured IContextChannel when called with the appropriate
        /// hostProcessId (to filter the potentially multiple hosts we must connect to this one).
        /// Sets the opertation timeout to the time passed in.
        /// </summary>
        /// <param name="hostProcessId">The ID of the process where the service is hosted.</param>
        /// <param name="timeout">The long operation timeout, in seconds.</param>
        /// <returns>The client channel.</returns>
        public TInterface Get(int hostProcessId, int timeout)
        {
            // A zero id, a different host process, or no live channel forces the cached channel to
            // be dropped and rebuilt.
            if (hostProcessId == 0 || _pid != hostProcessId || Context == null)
            {
                Context = null;
            }
            if (_interfaceInstance != null && Context != null)
            {
                // TimeSpan.Seconds is only the seconds component, so a 90-second timeout reads as
                // 30 and is rewritten on each call.
                if (timeout != DefaultTimeout  || Context.OperationTimeout.Seconds != DefaultTimeout)
                {
                    Context.OperationTimeout = new TimeSpan(0, 0, 0, timeout);
                }
                return _interfaceInstance;
            }
            // Ordering matters: the new proxy is stored before Context is set, but the setter
            // clears _interfaceInstance only while an old context exists, which was nulled above.
            _interfaceInstance =
                Utilities.TestServiceFactory.GetServiceProxyWithCallback<TInterface,
                    TCallbackInterface>(hostProcessId, _callbackTarget);
            Context = _interfaceInstance as IContextChannel;

            // A proxy that is not a context channel is not cached; the caller gets null.
            if (Context == null)
            {
                return default(TInterface);
            }

            if (Context.State != CommunicationState.Opened)
            {
                Context.Open();
            }
            if (timeout != DefaultTimeout  || Context.OperationTimeout.Seconds != DefaultTimeout)
            {
                Context.OperationTimeout = new TimeSpan(0, 0, 0, timeout);
            }
            // Recorded only after a successful open so a failed connect does not mark this host as
            // cached.
            _pid = hostProcessId;
            return _interfaceInstance;
        }

        /// <summary>
        /// Called automatically when the context is faulted in some way.
        /// </summary>
        private void ContextFaulted(object sender, EventArgs e)
        {
            // Faulted channels cannot be reused; dropping them makes the next Get build a new one.
            _interfaceInstance = default(TInterface);
            Context = null;
        }

        /// <summary>
        /// Called when the context is closed (bc we called the IContextChannel Close method).
        /// </summary>
        private void ContextClosed(object sender, EventArgs e)
        {
            // Events are unhooked by the setter, so this runs only for closes not started through
            // Context.
            _interfaceInstance = default(TInterface);
            Context = null;
        }

        /// <summary>
        /// Closes the communications connection and releases the channel.
        /// </summary>
        public void Close()
        {
            // Closing here then assigning null means the setter finds the state no longer Opened
            // and skips a second close.
            try
            {
                if (Context != null && Context.State == CommunicationState.Opened)
                {
                    ((ICommunicationObject)Context).Close();
                }
            }
            catch (Exception ex)
            {
                RunTimeOutput.LogFail(RunTimeOutput.GetExceptionText(ex));
            }
            _interfaceInstance = default(TInterface);
            Context = null;
        }
    }
}
