using System;

using Autodesk.Catalyst.Components.Interfaces.Security;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Utility.OS;
using Autodesk.Catalyst.Components.Core.Utility.Logging;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Instances;

namespace Autodesk.Catalyst.Freeway.Translators.Inventor.Plugin
{
    /// <summary>
    /// Class which provides the IPluginImpl interface.  This is the interface
    /// which Catalyst uses to provide plug-in functionality.
    /// </summary>
    public class PlugIn : IPlugIn
    {
        /// <summary>
        /// Stored on activation but not read by any other member of this class.
        /// </summary>
        private Application mApplication;

        /// <summary>
        /// Get this plug-in's unique identifier.
        /// </summary>
        String IPlugIn.UniqueIdentifier
        {
            get
            {
                // Derived from the executing assembly's name, so renaming the assembly changes the
                // plug-in's identifier.
                return Globals.UniqueIdentifier;
            }
        }

        /// <summary>
        /// Get this plug-in's flags.
        /// </summary>
        PlugInFlags IPlugIn.Flags
        {
            get
            {
                return PlugInFlags.Default;
            }
        }

        /// <summary>
        /// Perform plug-in activation tasks.
        /// Derived classes should invoke this method prior to other activation operations.
        /// </summary>
        /// <param name="application">The application which is activating this plug-in.</param>
        void IPlugIn.OnActivate(IApplication application)
        {
            // A direct cast, unlike the translator's "as", so a non-Application host throws
            // InvalidCastException here instead of leaving the field null.
            mApplication = (Application)application;
        }

        /// <summary>
        /// Perform plug-in deactivation tasks.
        /// Derived classes should invoke this method after performing other deactivation operations.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
        }

        /// <summary>
        /// Perform tasks to create commands.
        /// Derived classes should invoke this method after performing other UI creation operations.
        /// </summary>
        void IPlugIn.OnCreateCommands()
        {
        }

        /// <summary>
        /// Perform tasks to destroy commands.
        /// Derived classes should invoke this method prior to performing other UI destruction operations.
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        /// Perform tasks to create UI.
        /// Derived classes should invoke this method after performing other UI creation operations.
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
        }

        /// <summary>
        /// Perform tasks to destroy UI.
        /// Derived classes should invoke this method prior to performing other UI destruction operations.
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
        }

        /// <summary>
        /// Get the Registered Types created by the plug-in
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Returns null, so this plug-in registers no type factories even though Globals
                // declares the nested type classes.
                return null;
            }
        }

        /// <summary>
        /// Perform tasks to create property UI.
        /// Derived classes should invoke this method after performing other UI creation operations.
        /// </summary>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// Get the settings provided by the plug-in.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                // Returns null, so the plug-in contributes no settings, and the translator's
                // Read/Write option methods have nothing to persist.
                return null;
            }
        }
    }
}
