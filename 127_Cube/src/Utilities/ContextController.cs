/*
 * Caches one service proxy of type TInterface per host process and hands it out through Get,
 * reusing it while the process id stays the same and its channel is alive. Get builds the proxy
 * through TestServiceFactory, opens its channel and sets the timeout. The Context setter tears the
 * old channel down. Closed and Faulted events, and Close, clear the cache so the next Get builds a
 * new proxy.
 */
using System;
using Cube.Logger;
using System.ServiceModel;

namespace Cube.Utilities
{
    /// <summary>
    /// Connection controller
    /// </summary>
    /// <typeparam name="TInterface">Interface</typeparam>
    public class ContextController<TInterface> where TInterface : class
    {
        private const int DefaultTimeout = 60;

        private IContextChannel _context;
        private IContextChannel Context
        {
            get
            {
                return _context;
            }
            set
            {
                if (null != _context)
                {
                    // Handlers are detached before Close so that the old channel's Closed event
                    // does not call back into this setter while it is being replaced.
                    _context.Closed -= ContextClosed;
                    _context.Faulted -= ContextFaulted;
                    _interfaceInstance = default(TInterface);

                    try
                    {
                        // Only an opened channel is closed; a failure is logged and swallowed so
                        // the swap still happens.
                        if (_context.State == CommunicationState.Opened)
                        {
                            _context.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        RunTimeOutput.LogFail(RunTimeOutput.GetExceptionText(ex));
                    }
                }

                _context = value;

                if (_context == null) return;

                _context.Closed += ContextClosed;
                _context.Faulted += ContextFaulted;
            }
        }

        private TInterface _interfaceInstance;
        private int _pid; 
        /// <summary>
        /// Get the interface
        /// </summary>
        /// <param name="hostProcessId">Process id of current application based on this context</param>
        /// <returns>Interface generic object</returns>
        public TInterface Get(int hostProcessId)
        {
            return Get(hostProcessId, DefaultTimeout);
        }
        /// <summary>
        /// Get the interface
        /// </summary>
        /// <param name="hostProcessId">Process id of current application based on this context</param>
        /// <param name="timeout"> timeout</param>
        /// <returns>Interface generic object</returns>
        public TInterface Get(int hostProcessId, int timeout)
        {
            // A process id of 0, a different process id or a lost channel discards the cache, so a
            // new proxy is built below.
            if (hostProcessId == 0 || _pid != hostProcessId || null == Context)
            {
                Context = null;
            }

            if (null != _interfaceInstance && null != Context)
            {
                if (timeout != DefaultTimeout || Context.OperationTimeout.Seconds != DefaultTimeout)
                {
                    // The timeout is given in seconds: for example, Get(pid, 30) leaves the
                    // channel with a 30-second OperationTimeout.
                    Context.OperationTimeout = new TimeSpan(0, 0, 0, timeout);
                }

                return _interfaceInstance;
            }

            _interfaceInstance = TestServiceFactory.GetServiceProxy<TInterface>(hostProcessId);

            // The cast gives null when the factory's proxy is not a channel, and that case returns
            // the default value without opening anything.
            Context = _interfaceInstance as IContextChannel;

            if (null == Context)
            {
                return default(TInterface);
            }

            if (Context.State != CommunicationState.Opened)
            {
                Context.Open();
            }

            if (timeout != DefaultTimeout || Context.OperationTimeout.Seconds != DefaultTimeout)
            {
                Context.OperationTimeout = new TimeSpan(0, 0, 0, timeout);
            }

            // The id is recorded last, after Open succeeded, so a later call with the same id can
            // reuse this proxy.
            _pid = hostProcessId;

            return _interfaceInstance;
        }

        /// <summary>
        /// A faulted channel cannot be reused, so clearing both fields makes the next Get build a
        /// new proxy.
        /// </summary>
        private void ContextFaulted(object sender, EventArgs e)
        {
            _interfaceInstance = default(TInterface);
            Context = null;
        }

        private void ContextClosed(object sender, EventArgs e)
        {
            _interfaceInstance = default(TInterface);
            Context = null;
        }
        /// <summary>
        /// Close
        /// </summary>
        public void Close()
        {
            try
            {
                if (Context != null)
                {
                    if (Context.State == CommunicationState.Opened)
                    {
                        Context.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                RunTimeOutput.LogFail(RunTimeOutput.GetExceptionText(exception));
            }

            // Clearing runs even when closing failed, which leaves the controller ready for a
            // fresh Get.
            _interfaceInstance = default(TInterface);
            Context = null;
        }
    }
}
