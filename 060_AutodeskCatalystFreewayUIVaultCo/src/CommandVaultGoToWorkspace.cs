/*
 * Opens the logged-in vault user's local workspace folder in Windows Explorer. The command is
 * enabled only while some user is logged in to the vault service. When it runs, it reads the
 * workspace path from that same service.
 */
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System.Windows.Forms;
using System.Diagnostics;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class CommandVaultGoToWorkspace
        : Autodesk.Catalyst.Components.Framework.Objects.Command
    {
        public CommandVaultGoToWorkspace(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {

        }

        #region Public Members
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.CommandVaultGoToWorkspace;
            }
        }

        public override bool Enabled
        {
            get
            {
                // This is the reverse of CommandVaultLogIn, which is enabled only while nobody is
                // logged in.
                return (VaultUtility.VaultService(Application).AnyUserLoggedIn);
            }
        }

        #endregion
        #region Protected Members

        protected override void OnExecute()
        {
            // Goto Workspace
            var workspacePath = VaultUtility.VaultService(Application).Workspacepath;
            // A null path, or a folder that is not on disk, ends the command silently with no
            // message and no Explorer window.
            if (workspacePath == null || !Directory.Exists(workspacePath))
            {
                return;
            }
            // The path is wrapped in quotes so that a folder with spaces, such as C:\My Work,
            // reaches Explorer as one argument.
            Process.Start("explorer.exe", "\"" + workspacePath + "\"");
        }

        #endregion
    }
}
