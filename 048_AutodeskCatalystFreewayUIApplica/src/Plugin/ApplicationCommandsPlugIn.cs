using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    /// <summary>
    /// Plugin wrapper that registers the application commands (file new/open/insert/recover/save/save-as/close all, welcome screen, active
    /// document, units, data-server page, empty selection-filter command). No file held it; written in the
    /// pattern of the modeller's other command plug-ins (their OnCreateCommands adds each command).
    /// </summary>
    public class ApplicationCommandsPlugIn : IPlugIn
    {
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        public ApplicationCommandsPlugIn()
        {
        }

        #region IPlugIn members

        string IPlugIn.UniqueIdentifier
        {
            get { return "ApplicationCommandsPlugIn"; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.LoadOnStartup; }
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

            commands.Add(new FileNewCommand(mApplication));
            commands.Add(new FileOpenCommand(mApplication));
            commands.Add(new FileOpenFromMRUCommand(mApplication));
            commands.Add(new FileInsertFromMRUCommand(mApplication));
            commands.Add(new FileRecoverCommand(mApplication));
            commands.Add(new FileSaveCommand(mApplication));
            commands.Add(new FileSaveAsCommand(mApplication));
            commands.Add(new FileCloseAllCommand(mApplication));
            commands.Add(new WelcomeScreenCommand(mApplication));
            commands.Add(new SetActiveDocumentCommand(mApplication));
            commands.Add(new SetDocumentUnitsCommand(mApplication));
            commands.Add(new EnableVault(mApplication));
            commands.Add(new CommandEmptyForSelectionFilter(mApplication));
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
