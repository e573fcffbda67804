/*
 * Hooks the marking menu into the host framework. OnActivate builds an FwMarkingMenuControlManager
 * from the application and the MarkingMenuStructConfig resource, and the later UI callbacks ask
 * that manager to create or remove its controls. The plugin reports only the CreateUI flag, its
 * name comes from the assembly, and it has no type factories and no settings.
 */
using System.Reflection;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.PlugIn
{
	public class MarkingMenuPlugIn : IPlugIn
	{
		public MarkingMenuPlugIn()
		{
		}

		private Catalyst.Components.Framework.Objects.Application mApplication;
		private FwMarkingMenuControlManager mMgr;

		string IPlugIn.UniqueIdentifier
		{
			get { return Globals.UniqueIdentifier; }
		}

		PlugInFlags IPlugIn.Flags
		{
			get { return PlugInFlags.CreateUI; }
		}

		void IPlugIn.OnActivate(IApplication application)
		{
			// The as cast yields null instead of throwing when the host object is not a framework
			// Application.
			mApplication = application as Catalyst.Components.Framework.Objects.Application;

			mMgr = new FwMarkingMenuControlManager(mApplication,
				MarkingMenuRes.MarkingMenuStructConfig);
		}

		void IPlugIn.OnDeactivate()
		{
		}

		void IPlugIn.OnCreateCommands()
		{
		}

		void IPlugIn.OnDestroyCommands()
		{
		}

		void IPlugIn.OnCreateUI()
		{
			// The guard skips control creation until OnActivate has run, since mMgr is only
			// assigned there.
			if (mMgr != null)
			{
				mMgr.CreateControls();
			}
		}

		void IPlugIn.OnDestroyUI()
		{
			if (mMgr != null)
			{
				mMgr.RemoveControls();
			}
		}

		Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
		{
			get
			{
				// No Type Factories in this tools
				return null;
			}
		}

		void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
		{
		}

		IFrameworkSettings IPlugIn.Settings
		{
			get { return null; }
		}
	}

	public class Globals
	{
		/// <summary>
		/// Evaluated once, when Globals is first used, and gives the simple name of the assembly
		/// that holds this code.
		/// </summary>
		public static readonly string UniqueIdentifier =
			Assembly.GetExecutingAssembly().GetName().Name;

		public class RegisteredTypeFactories
		{
			public RegisteredTypeFactories()
			{
			}
		}

		public class RegisteredTypes
		{
			public RegisteredTypes()
			{
			}
		}

		public class RegisteredTypeVersions
		{
			public RegisteredTypeVersions()
			{
			}
		}

		public class RegisteredEvents
		{
			public RegisteredEvents()
			{
			}

			public class FreewayMarkingMenuEvents
			{
				public const string UniqueId = @"Freeway-Events-MarkingMenu";

				public FreewayMarkingMenuEvents()
				{
				}
			}
		}
	}
}
