using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard {
    using Autodesk.Catalyst.Components.Core.Utility;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Adds nothing to OnlineHelpService beyond binding it to the given application.
    /// </summary>
    public class HostOnlineHelpService : OnlineHelpService {
        /// <summary>
        /// Creates an instance of <see cref="HostOnlineHelpService"/>.
        /// </summary>
        /// <param name="gcApp">The Application associated with the service.</param>
        public HostOnlineHelpService(Application gcApp) : base(gcApp) {
        }
    }
    
    
    /// <summary>
	/// The standard host's error report manager.
	/// </summary>
	public class StandardHostCERManagerProxy: AppCERManager, IDisposable
	{
		#region CApplicationCERManagerProxy

		public StandardHostCERManagerProxy(ApplicationInformation appInfo) :
			base(appInfo)
		{
			// Both flags are turned on for every report made by this manager.
			this.OpenGL = true;
			this.D3D = true;
		}

		#endregion

		#region IDisposable members

		private void Cleanup()
		{
		}

		/// <summary>
		/// Exception details are collected only on runtime major version 4 or later; earlier
		/// runtimes report an empty string.
		/// </summary>
		protected override string GetExceptionInfo()
		{
			string exceptionInfo = string.Empty;
			if (System.Environment.Version.Major >= 4)
			{
				exceptionInfo = base.GetExceptionInfo();
			}

			return exceptionInfo;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Call on our functions to release unmanaged resources.		
				Cleanup();
			}
		}

		/// <summary>
		/// Releases the resources used by the manager.
		/// </summary>
		public override sealed void Dispose()
		{
			this.Dispose(true);
			// Dispose() does all of the cleanup work.  No need to be on the Finalizer Queue.
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable members
		
	}
}
