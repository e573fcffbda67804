using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
    /// <summary>
    /// Provides information about loading this Miscellaneous commands interface
    /// plug-in and activating and loading it.
    /// </summary>
    public class MiscCommandsPlugIn : IPlugIn
    {
        private Application mApplication;

        #region Constructors

        /// <summary>
        /// Create a MiscCommandsPlugIn instance.
        /// </summary>
        public MiscCommandsPlugIn()
        {
        }
        #endregion

        #region IPlugIn Members

        /// <summary>
        /// The name of this plug-in.  It should be unique.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            // This must stay unique among plug-ins, because the framework identifies plug-ins by
            // this name.
            get { return "MiscCommandsPlugIn"; }
        }

        /// <summary>
        /// The flags associated with this plug-in.
        /// </summary>
        PlugInFlags IPlugIn.Flags
        {
            // The plug-in loads when the application starts, so its commands are registered before
            // any document uses them.
            get { return PlugInFlags.eLoadOnAppStart; }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            // OnActivate must run before OnCreateCommands, which uses mApplication. The value is
            // null if the host is not an Application.
            mApplication = application as Application;
        }

        void IPlugIn.OnDeactivate()
        {
        }

        void IPlugIn.OnCreateCommands()
        {
            // The search interactor finds AddSearchEntToFavoritesCommand by its unique name, so
            // that command has to be registered here.
            Commands commands = mApplication.CommandManager.Commands;

            commands.Add(new AddSearchEntToFavoritesCommand(mApplication));
            commands.Add(new AddUserTagCommand(mApplication));
            commands.Add(new SolidModeSelectionCommand(mApplication));
            commands.Add(new SurfaceModeSelectionCommand(mApplication));
            commands.Add(new AssemblyModeSelectionCommand(mApplication));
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

        /// <summary>
        /// The RegisteredTypeFactories instance containing the types
        /// introduced by this plug-in.
        /// </summary>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// This plug-in's framework settings.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }

        #endregion
    }
}
