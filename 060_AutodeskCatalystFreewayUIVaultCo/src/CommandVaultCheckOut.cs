using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Checks a vault file out to the user: the workspace file named by the ExecuteContext (a path, as
    /// the check-in command hands over to keep a file checked out), else the active document's file.
    /// An open read-only document of the file is opened again, writable.
    /// </summary>
    public class CommandVaultCheckOut : Command
    {
        public CommandVaultCheckOut(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultCheckOut; }
        }

        /// <summary>
        /// Enabled for an active document whose file is in the vault and checked out to nobody.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (Application.ActiveDocument == null)
                {
                    return false;
                }
                var file = VaultUtility.GetVaultFileFromWorkspacePath(Application, Application.ActiveDocument.Storage.Filename);
                return file != null && !file.CheckedOut;
            }
        }

        protected override void OnExecute()
        {
            // Same login guard as the other vault commands: without a login afterwards, nothing happens.
            if (!VaultUtility.VaultService(Application).AnyUserLoggedIn || !VaultUtility.VaultService(Application).ServerPingSuccessful)
            {
                Application.CommandManager.Commands[Names.Commands.CommandVaultLogIn].Execute();
                if (!VaultUtility.VaultService(Application).AnyUserLoggedIn)
                {
                    return;
                }
            }

            string workspacePath = ExecuteContext as string;
            // Cleared so the next run from the ribbon works on the active document.
            ExecuteContext = null;
            if (workspacePath == null && Application.ActiveDocument != null)
            {
                workspacePath = Application.ActiveDocument.Storage.Filename;
            }
            var file = VaultUtility.GetVaultFileFromWorkspacePath(Application, workspacePath);
            if (file == null || VaultUtility.CheckedOutToMe(Application, workspacePath))
            {
                return;
            }

            Document openedDoc = VaultUtility.GetDocumentFromPath(Application, workspacePath);
            bool reopen = openedDoc != null && (openedDoc.IsReadOnly || !VaultUtility.LatestLocalCopyExists(Application, workspacePath));
            if (!VaultUtility.CheckOutFile(Application, workspacePath, true, null))
            {
                return;
            }
            if (reopen)
            {
                VaultUtility.CloseDocument(openedDoc);
                VaultUtility.OpenDocument(Application, workspacePath);
            }
            else if (openedDoc != null)
            {
                VaultUtility.UpdateBrowserNodeStatus(openedDoc, null);
            }
        }
    }
}
