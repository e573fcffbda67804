/*
 * Connects the assembly to the framework as a plug-in through explicitly implemented IPlugIn
 * members. It reports the assembly-name identifier from Globals and no flags, and keeps the
 * application passed to OnActivate. It returns null for type factories and settings, and the other
 * hooks do nothing.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.IO.PlugIn
{
    public class PlugIn : IPlugIn
    {
        #region Member variables

        private IApplication mApplication;

        #endregion

        #region IPlugIn Members

        string IPlugIn.UniqueIdentifier
        {
            get 
            { 
                // Same value as Globals.UniqueIdentifier, so renaming the assembly changes the
                // identifier the framework sees.
                return Globals.UniqueIdentifier; 
            }
        }

        PlugInFlags IPlugIn.Flags
        {
            get 
            { 
                return PlugInFlags.None; 
            }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            mApplication = application;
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
        }

        void IPlugIn.OnDestroyUI()
        {
        }

		RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
				return null;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(Interfaces.Framework.IPropertyUI propUI)
        {
        }

		IFrameworkSettings IPlugIn.Settings
		{
			get 
			{
				return null;
			}
		}

        #endregion
    }
}
