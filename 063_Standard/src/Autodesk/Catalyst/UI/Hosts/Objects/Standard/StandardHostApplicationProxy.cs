using Autodesk.Catalyst.Components.Interfaces.Core;
using System;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The managed half of the native host application (CStandardHostApplication). It is the host
	/// application proxy of the module while it lives, and joins the host to the running
	/// application: its online help and error reports go through the host.
	/// </summary>
	public class StandardHostApplicationProxy : IDisposable
	{
		private unsafe CStandardHostApplication* mpApplication;

		private MemoryInspector mMemoryInspector;

		private StandardHostCERManagerProxy mCERManager;

		public unsafe StandardHostApplicationProxy(CStandardHostApplication* pApplication)
		{
			mpApplication = pApplication;
			mMemoryInspector = new MemoryInspector();
			NativeHost.SetHostApplicationProxy(this);
		}

		/// <summary>
		/// The running application, or null before the host's start has made it.
		/// </summary>
		public static Application Application
		{
			get { return Singletons.Application as Application; }
		}

		public unsafe CStandardHostApplication* GetApplication()
		{
			return mpApplication;
		}

		public MemoryInspector GetMemoryInspector()
		{
			return mMemoryInspector;
		}

		/// <summary>
		/// Fails when there is no running application to join.
		/// </summary>
		public bool Initialize()
		{
			Application application = Application;
			if (application == null)
			{
				return false;
			}
			application.ServiceManager.OnlineHelpService = new HostOnlineHelpService(application);
			mCERManager = new StandardHostCERManagerProxy(application.ApplicationInformation);
			return true;
		}

		public void Deinitialize()
		{
			if (mCERManager != null)
			{
				mCERManager.Dispose();
				mCERManager = null;
			}
		}

		public void Dispose()
		{
			Deinitialize();
			if (NativeHost.GetHostApplicationProxy() == this)
			{
				NativeHost.SetHostApplicationProxy(null);
			}
			GC.SuppressFinalize(this);
		}
	}
}
