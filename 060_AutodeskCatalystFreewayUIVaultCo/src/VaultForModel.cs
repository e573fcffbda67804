using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// The "Vault" ribbon page of the model environment: one group with a button for each vault
    /// command, each button handled by the command registered under the same name.
    /// </summary>
    internal static class VaultForModel
    {
        internal static RibbonPage Create(ControlContext controlContext, Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            ControlDefinitions controlDefinitions = controlContext.ControlDefinitions;

            RibbonPage page = controlDefinitions.CreateRibbonPage("Page-Vault");
            page.Text = ResourcesVault.RibbonPageVault;

            RibbonPageGroup group = controlDefinitions.CreateRibbonPageGroup("Group-Vault");
            group.Text = ResourcesVault.RibbonGroupVault;

            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultLogIn, ResourcesVault.RibbonControlVaultLogIn);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultLogOut, ResourcesVault.RibbonControlVaultLogOut);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultOpen, ResourcesVault.RibbonControlVaultOpen);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultCheckIn, ResourcesVault.RibbonControlVaultCheckIn);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultCheckOut, ResourcesVault.RibbonControlVaultCheckOut);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultUndoCheckOut, ResourcesVault.RibbonControlVaultUndoCheckOut);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultRefresh, ResourcesVault.RibbonControlVaultRefresh);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultGoTo, ResourcesVault.RibbonControlVaultGoTo);
            AddButton(group, controlDefinitions, application, Names.Commands.CommandVaultGoToWorkspace, ResourcesVault.RibbonControlVaultGoToWorkspace);

            page.Groups.Add(group);
            return page;
        }

        private static void AddButton(RibbonPageGroup group, ControlDefinitions controlDefinitions,
            Autodesk.Catalyst.Components.Framework.Objects.Application application, string commandName, string text)
        {
            RibbonControlButton button = controlDefinitions.CreateRibbonControlButton(commandName);
            button.Text = text;
            button.ShowText = true;
            button.Handler = application.CommandManager.Commands[commandName];
            group.Controls.Add(button);
        }
    }
}
