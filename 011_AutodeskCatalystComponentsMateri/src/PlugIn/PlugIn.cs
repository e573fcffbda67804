/*
 * Hands the host application to the material library when the plug-in is activated. Every other
 * hook is empty, and the factory and settings properties return null, while Flags reports
 * ExposeTypeFactories.
 */
namespace Autodesk.Catalyst.Components.Materials.PlugIn {
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using Autodesk.Catalyst.Components.Materials.Objects;
    using System;

/// <summary>
    /// Plug-In which hands the application to the material library
    /// </summary>
    public class PlugIn : IPlugIn {
        /// <summary>
        /// Kept from OnActivate; nothing else here reads it.
        /// </summary>
        private IApplication mApplication;

        public PlugIn(){
        }
        string IPlugIn.UniqueIdentifier {
            get {
                return Globals.UniqueIdentifier;
            }
        }

        PlugInFlags IPlugIn.Flags {
            get {
                return PlugInFlags.ExposeTypeFactories;
            }
        }

        void IPlugIn.OnActivate(IApplication application) {
            this.mApplication = application;

            // The as cast yields null when the host is not an Application, and that null is passed
            // on to the library.
            Application appInternal = application as Application;
            MaterialLibrary.SetApplication(appInternal);
        }

        void IPlugIn.OnDeactivate() {
        }

        void IPlugIn.OnCreateCommands(){
        }

        void IPlugIn.OnDestroyCommands(){
        }

        void IPlugIn.OnCreateUI(){
        }

        void IPlugIn.OnDestroyUI(){
        }

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories {
            get {
                // Returns null even though Flags reports ExposeTypeFactories.
                return null;
            }
        }

        void IPlugIn.OnCreatePropertiesUI( IPropertyUI propUI ) {
        }

        IFrameworkSettings IPlugIn.Settings {
            get {
                return null;
            }
        }
    }
}
