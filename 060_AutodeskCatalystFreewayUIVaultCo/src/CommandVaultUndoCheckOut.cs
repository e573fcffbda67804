/*
 * Undoes the current user's check-out of a vault file and reopens the file from the workspace. The
 * target is the document passed as context, otherwise the active document. When neither maps to a
 * vault file, the user picks one in the vault file browser. An open copy is closed, or only
 * activated, depending on its local copy and read-only state. The check-out of the file and of its
 * attached file is undone when the current user holds it, and the document is opened again at the
 * end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;
using Autodesk.Connectivity.WebServices;
using File = Autodesk.Connectivity.WebServices.File;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class CommandVaultUndoCheckOut : Command
    {
        public CommandVaultUndoCheckOut(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultUndoCheckOut; }
        }

        public override bool Enabled
        {
            get
            {
                // No active document, or one with no file name yet, leaves the command enabled.
                if (Application.ActiveDocument != null)
                {
                    var localPath = Application.ActiveDocument.Storage.Filename;
                    if (!string.IsNullOrEmpty(localPath))
                    {
                        var file = VaultUtility.GetVaultFileFromWorkspacePath(Application, localPath);

                        // It's not a checked-out file if it's not in the vault
                        if (file == null)
                        {
                            return true;
                        }
                        // Checked-out file versions are unknown if current user is not the current checkeout user
                        if (!VaultUtility.CheckedOutToMe(Application, localPath))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        protected override void OnExecute()
        {
            // Runs the login command first when nobody is logged in or the server ping failed, and
            // stops if still nobody is logged in.
            if (!VaultUtility.VaultService(Application).AnyUserLoggedIn || !VaultUtility.VaultService(Application).ServerPingSuccessful)
            {
                Application.CommandManager.Commands[Names.Commands.CommandVaultLogIn].Execute();
                if (!VaultUtility.VaultService(Application).AnyUserLoggedIn)
                {
                    return;
                }
            }

            // A Document passed as ExecuteContext takes precedence over the active document, so a
            // caller can target a document other than the active one.
            Document openedDoc = ExecuteContext as Document ?? Application.ActiveDocument;
            File serverFile = openedDoc != null ? VaultUtility.GetVaultFileFromWorkspacePath(Application, openedDoc.Storage.Filename) : null;

            string workspacePath = null;
            // Show dialog if no sv or our opened by command line parameter
            if (serverFile == null)
            {
                VaultFileBrowser fileBrowser = new VaultFileBrowser(Application);
                DialogResult rc = fileBrowser.ShowDialog();
                if (DialogResult.OK == rc)
                {
                    File selectedFile = fileBrowser.GetSelectedFile();
                    Folder selectedFolder = fileBrowser.GetSelectedFolder();
                    // The chosen vault folder is mapped to its workspace folder. The file need not
                    // be open, so openedDoc is null afterwards if GetDocumentFromPath finds no
                    // open document.
                    string targetFolderPath = VaultUtility.GetWorkspacePathFromVaultPath(Application, selectedFolder.FullName);
                    // Create the folder if not exist
                    if (!Directory.Exists(targetFolderPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(targetFolderPath);
                        }
                        catch (Exception nex)
                        {
                            MessageBox.Show(Application.MDIParent.Window, ExceptionParser.Instance.GetMessage(nex), Resources.IDS_LABEL_ERROR);
                            return;
                        }
                    }
                    workspacePath = System.IO.Path.Combine(targetFolderPath, selectedFile.Name);
                    openedDoc = VaultUtility.GetDocumentFromPath(Application, workspacePath);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // For a vault-backed document, the workspace path is its own file name.
                workspacePath = openedDoc.Storage.Filename;
            }

            // Opened by this user?
            bool checkedOutToMe = VaultUtility.CheckedOutToMe(Application, workspacePath);
            bool hasLocalCopy = VaultUtility.LatestLocalCopyExists(Application, workspacePath);
            if (openedDoc != null)
            {
                // The document is closed when the workspace has no latest local copy or the
                // document is writable, so the reopen at the end loads the restored file.
                if (!hasLocalCopy || !openedDoc.IsReadOnly)
                {
                    VaultUtility.CloseDocument(openedDoc);
                }
                else if (!checkedOutToMe)
                {
                    openedDoc.Activate();
                    return;
                }
            }

            if (checkedOutToMe)
            {
                VaultUtility.UndoCheckOutFile(Application, workspacePath);
                // For files of checked-out attachments
                var attachedwsPath = VaultUtility.GetAttachedPath(workspacePath);
                File attachedFile = VaultUtility.GetVaultFileFromWorkspacePath(Application, attachedwsPath);
                if (attachedFile != null)
                {
                    if (VaultUtility.CheckedOutToMe(Application, attachedwsPath))
                    {
                        VaultUtility.UndoCheckOutFile(Application, attachedwsPath);
                    }
                }
            }

            // Redownload the file back if it is deleted
            VaultUtility.OpenDocument(Application, workspacePath);
        }
    }
}
