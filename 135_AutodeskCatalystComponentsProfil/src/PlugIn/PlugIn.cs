/*
 * Connects the profile types to the host. The plug-in is identified by the assembly name, reports
 * no flags and no settings, and contributes the shared Factory so that stored profiles can be
 * created. Its command, UI and deactivation hooks do nothing.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System;

namespace Autodesk.Catalyst.Components.Profiles.PlugIn
{
    public class PlugIn : IPlugIn
    {
        #region Instance Variables

        private Application mApplication;

        #endregion

        string IPlugIn.UniqueIdentifier
        {
            get
            {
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
            // The as cast leaves mApplication null if the host passes some other IApplication
            // implementation.
            mApplication = application as Application;
            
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
                // A new collection is built on each read, and it always holds the same
                // Factory.Instance.
                var factories = new RegisteredTypeFactories();
                factories.Add(Factory.Instance);
                return factories;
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
    }
}
