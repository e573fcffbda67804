/*
 * Passes runtime start and stop notifications on to static events, so subscribers can hear them
 * without holding an instance.
 */
using System;

using Connectivity.Request.Runtime;

namespace Connectivity.Request.ExtensionHandler.Autocad
{
    /// <summary>
    /// interface to show which methods need to be implemented when using CallMethodFromLibrary
    /// </summary>
    public class RequestLibrary : IRequestLibrary
    {
        public static event EventHandler Start;
        public static event EventHandler Stop;

        /// <summary>
        /// With a protected constructor, instances come only from derived classes.
        /// </summary>
        protected RequestLibrary()
        {
        }

        #region IRequestLibrary Members

        public void RequestRuntimeStart()
        {
            if (null != Start)
            {
                // Raised with a null sender and null arguments, so handlers must not rely on
                // either.
                Start(null, null);
            }
        }

        public void RequestRuntimeStop()
        {
            if (null != Stop)
            {
                Stop(null, null);
            }
        }

        #endregion IRequestLibrary Members
    }

}
