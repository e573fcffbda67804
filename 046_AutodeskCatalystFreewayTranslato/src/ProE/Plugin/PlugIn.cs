using Autodesk.Catalyst.Components.Core.Type;
using Autodesk.Catalyst.Components.Core.UI;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
namespace Autodesk.Catalyst.Freeway.Translators.ProE.Plugin
{
	/// <summary>
	/// PlugIn delivers capabilities for a particular vertical domain or enhanced implementation.
	/// </summary>
	public class PlugIn : Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn
	{
        /// <summary>
        /// Stored when the plug-in is activated, but not read anywhere in this class.
        /// </summary>
        private Application mApplication = null;
		/// <summary>
		/// Constructor
		/// </summary>
		public PlugIn()
		{
		}

		/// <summary>
		/// The plug-in identity is the executing assembly's name, so renaming the assembly changes
		/// the identity.
		/// </summary>
		string Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.UniqueIdentifier
		{
			get
			{
                return Autodesk.Catalyst.Freeway.Translators.ProE.Plugin.Globals.UniqueIdentifier;
			}
		}

		Autodesk.Catalyst.Components.Interfaces.Framework.PlugInFlags Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.Flags
		{
			get
			{
				// No special plug-in flags are requested.
				return PlugInFlags.None;
			}
		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnActivate(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
		{
            // A direct cast, unlike the translator's "as" cast, so activation fails with an
            // exception if the host is not this Application type.
            mApplication = (Application)application;
		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnDeactivate()
		{
		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnCreateCommands()
		{
		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnDestroyCommands()
		{
		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnCreateUI()
		{
		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnDestroyUI()
		{
		}

		/// <summary>
		/// RegisteredTypeFactories defines the object factories registered by this PlugIn.
		/// </summary>
		Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.RegisteredTypeFactories
		{
			// Null means this plug-in registers no object factories of its own.
			get
			{
				// Override methods in this class to provide custom object implementations for component registration here.
				// NOTE: VS Command Window Command "call Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Util.PrintRegisteredTypes()" outputs registered types to debug window.
				return null;
			}

		}

		void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnCreatePropertiesUI(Autodesk.Catalyst.Components.Interfaces.Framework.IPropertyUI propUI)
		{
		}

		Autodesk.Catalyst.Components.Interfaces.Framework.IFrameworkSettings Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.Settings
		{
			get
			{
				// Null means this plug-in contributes no application settings.
				return null; // Override methods in this class to provide application settings here.
			}
		}

	}

}
