using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Brings the active document up to the vault's latest version: a workspace copy older than the
    /// latest version (and not checked out to the user) is downloaded again and the document reopened;
    /// the vault views show the document's state afresh.
    /// </summary>
    public class CommandVaultRefresh : Command
    {
        public CommandVaultRefresh(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultRefresh; }
        }

        public override bool Enabled
        {
            // Available only while a vault user is logged in.
            get { return VaultUtility.VaultService(Application).AnyUserLoggedIn; }
        }

        protected override void OnExecute()
        {
            Document document = ExecuteContext as Document ?? Application.ActiveDocument;
            if (document == null)
            {
                return;
            }
            string workspacePath = document.Storage.Filename;
            if (VaultUtility.GetVaultFileFromWorkspacePath(Application, workspacePath) != null
                && !VaultUtility.CheckedOutToMe(Application, workspacePath)
                && !document.IsDirty()
                && !VaultUtility.LatestLocalCopyExists(Application, workspacePath))
            {
                VaultUtility.CloseDocument(document);
                if (VaultUtility.DownloadVaultFile(Application, workspacePath))
                {
                    System.IO.File.SetAttributes(workspacePath, System.IO.FileAttributes.ReadOnly);
                }
                VaultUtility.OpenDocument(Application, workspacePath);
                return;
            }
            VaultUtility.UpdateBrowserNodeStatus(document, null);
        }
    }
}
