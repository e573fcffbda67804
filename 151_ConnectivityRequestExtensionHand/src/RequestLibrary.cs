/*
 * Library entry type whose start and stop callbacks only write a trace line naming the runtime
 * type.
 */
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.ExtensionHandler.Dwg
{
    public class RequestLibrary : IRequestLibrary
    {
        /// <summary>
        /// Protected, so code outside this class and its subclasses cannot construct it with new.
        /// </summary>
        protected RequestLibrary()
        {
        }

        #region IRequestLibrary Members

        public void RequestRuntimeStart()
        {
            System.Diagnostics.Trace.WriteLine(this.GetType().FullName + " - RequestRuntimeStart()");
        }

        public void RequestRuntimeStop()
        {
            System.Diagnostics.Trace.WriteLine(this.GetType().FullName + " - RequestRuntimeStop()");
        }

        #endregion
    }
}
