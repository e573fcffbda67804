using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Goes to the active document's file in the vault: the vault file browser opens at the file's
    /// folder with the file selected, showing its check-in comment.
    /// </summary>
    public class CommandVaultGoTo : Command
    {
        public CommandVaultGoTo(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultGoTo; }
        }

        public override bool Enabled
        {
            // Available for an active document whose file is in the vault.
            get
            {
                return Application.ActiveDocument != null
                    && VaultUtility.GetVaultFileFromWorkspacePath(Application, Application.ActiveDocument.Storage.Filename) != null;
            }
        }

        protected override void OnExecute()
        {
            if (Application.ActiveDocument == null)
            {
                return;
            }
            var file = VaultUtility.GetVaultFileFromWorkspacePath(Application, Application.ActiveDocument.Storage.Filename);
            if (file == null)
            {
                return;
            }

            VaultFileBrowser fileBrowser = new VaultFileBrowser(Application);
            // A disabled comments box shows the selected file's comment.
            fileBrowser.CommentsBoxVisibility(false);
            fileBrowser.Shown += delegate
            {
                fileBrowser.SelectFolder(VaultUtility.GetVaultFileOwnerFolder(Application, file));
                fileBrowser.SetSelectedFile(file);
            };
            fileBrowser.ShowDialog();
            fileBrowser.CommentsBoxVisibility(true);
        }
    }
}
