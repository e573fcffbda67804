using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Video.PlugIn
{
    /// <summary>
	/// Implements the plug in interface to allow it to be used within Catalyst.
	/// </summary>
	public class PlugIn : IPlugIn
	{
		/// <summary>
		/// Initializes a new instance of the PlugIn class.
		/// </summary>
		public PlugIn()
		{
		}



		/*==========================================================================*/
		#region IPlugIn Members

		/// <summary>
		/// This defines the unique identifier that Framework will use to identify the plug in.
		/// </summary>
		/// <remarks>
		/// We suggest that the name of the plug in's assembly be used when defining the identifier.
		/// </remarks>
		string IPlugIn.UniqueIdentifier
		{
			// The value is read from Globals on each call rather than stored on the instance.
			get
			{
				// The identifier is the executing assembly's name, so renaming the assembly
				// changes how Framework identifies this plug-in.
				return Globals.UniqueIdentifier;
			}
		}

		/// <summary>
		/// This specifies property flags set on the plug-in.
		/// </summary>
		PlugInFlags IPlugIn.Flags
		{
			get
			{
				// No flags are set, so the plug-in claims no special behaviour from Framework.
				return PlugInFlags.None;
			}
		}

		/// <summary>
		/// This is called whenever the plug in is activated (becomes the target plug in).
		/// </summary>
		void IPlugIn.OnActivate(IApplication application)
		{
		}

		/// <summary>
		/// This is called whenever the plug in is deactivated (is no longer the target plug in).
		/// </summary>
		void IPlugIn.OnDeactivate()
		{
		}

		/// <summary>
		/// This is called whenever the plug in needs it's associated commands to be created.
		/// </summary>
        void IPlugIn.OnCreateCommands()
		{
        }

		/// <summary>
		/// This is called whenever the plug in needs it's associated commands to be destroyed.
		/// </summary>
        void IPlugIn.OnDestroyCommands()
		{
		}

		/// <summary>
		/// This is called whenever the plug in needs it's associated user interface components to
		/// be created including things like windows, documents, project tree nodes, status bar,
		/// tool bars, menu items, etcetera based on what the user interface claims to support.
		/// </summary>
		void IPlugIn.OnCreateUI()
		{
		}

		/// <summary>
		/// This is called whenever the plug in needs it's associated user interface components to
		/// be destroyed.
		/// </summary>
		void IPlugIn.OnDestroyUI()
		{
		}

        /// <summary>
        /// This is the collection of type factories that this plug in registers.
        /// </summary>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Returning null means this plug-in registers no type factories;
                // Globals.RegisteredTypeFactories is not handed out here.
                return null;
            }
        }

        /// <summary>
        /// This is called whenever the plug in needs it's associated property components to
        /// be created.
        /// </summary>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

		/// <summary>
		/// This plug-in exposes no settings object to Framework.
		/// </summary>
		IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                // Callers receive null rather than an empty settings object, so they must not
                // assume a value is present.
                return null;
            }
        }

        #endregion
        /*==========================================================================*/
    }
}
