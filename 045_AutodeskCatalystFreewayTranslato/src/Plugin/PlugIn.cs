using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Workflow;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.Translators.Parasolid;

namespace Autodesk.Catalyst.Freeway.Translators.Parasolid.Plugin
{
    /// <summary>
    /// Plug-in entry point for the Parasolid translator; it adds no commands, UI, type factories or
    /// settings.
    /// </summary>
    public class PlugIn : IPlugIn
    {
        #region Data

        /// <summary>
        /// Application object is injected on activation.
        /// </summary>
        private Application mApplication;

        #endregion


        #region Constructor

        public PlugIn()
        {
        }

        #endregion


        #region IPlugIn Members

        string IPlugIn.UniqueIdentifier
        {
            // The identifier of this plug-in's own assembly (its Globals class).
            get { return Autodesk.Catalyst.Freeway.Translators.Parasolid.Plugin.Globals.UniqueIdentifier; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return Autodesk.Catalyst.Components.Interfaces.Framework.PlugInFlags.None; }
        }

        void IPlugIn.OnActivate(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
        {
            // A hard cast, so a host that is not an Application throws InvalidCastException,
            // unlike the soft cast in the translator.
            this.mApplication = (Application)application;
        }

        void IPlugIn.OnDeactivate()
        {
        }

        void IPlugIn.OnCreateCommands()
        {
            // Allows the PlugIn to create WorkflowCommands and add them to the 
            // WorkflowCommands collection.
        }

        void IPlugIn.OnDestroyCommands()
        {
            // Allows the PlugIn to release any created WorkflowCommands
        }

        void IPlugIn.OnCreateUI()
        {
            // Allow the PlugIn to add elements to the user interface
        }

        void IPlugIn.OnDestroyUI()
        {
            // Allows the PlugIn to remove and release elements added to the user interface
        }

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            // Null, meaning the plug-in registers no type factories.
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }

        #endregion
    }
}
