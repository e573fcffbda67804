using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin
{
    /// <summary>
    /// Plugin wrapper that registers the common controls' commands (language menu and web links) and makes the snap bar manager.
    /// </summary>
    public class CommonControlsPlugIn : IPlugIn
    {
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        public CommonControlsPlugIn()
        {
        }

        #region IPlugIn members

        string IPlugIn.UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.Private; }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            // Save a reference to the application
            mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;
        }

        void IPlugIn.OnDeactivate()
        {
        }

        void IPlugIn.OnCreateCommands()
        {
            Autodesk.Catalyst.Components.Framework.Objects.Commands commands = mApplication.CommandManager.Commands;

            commands.Add(new CommandSetLocale(mApplication));
            commands.Add(new CommandResetLocaleChoice(mApplication));
            commands.Add(new CommandWLFusOnLabs(mApplication));
            commands.Add(new CommandWLInvFus(mApplication));
            commands.Add(new CommandWLFusCommunityHelp(mApplication));
        }

        void IPlugIn.OnDestroyCommands()
        {
        }

        void IPlugIn.OnCreateUI()
        {
            // one snap bar per model document, shown over the active one
            new SnapBarManager(mApplication);
        }

        void IPlugIn.OnDestroyUI()
        {
        }

        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }
        #endregion // IPlugIn members
    }
}
