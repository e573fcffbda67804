/*
 * Opens a file picked from the vault, first making sure a user is logged in and that the local
 * workspace holds the latest copy. The chosen vault folder is mapped to a workspace folder. An
 * already open copy of the document is saved, kept or closed depending on whether it is dirty and
 * whether a latest local copy exists. The file is downloaded when no latest local copy exists, and
 * its read-only attribute is set from the check-out state before it is opened.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class CommandVaultOpen : Command
    {
        public CommandVaultOpen(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultOpen; }
        }

        public override bool Enabled
        {
            // The operation may cause auto log-in, which is always allowd
            get { return true; }
        }

        protected override void OnExecute()
        {
            // If nobody is logged in or the server ping failed, the login command runs first. The
            // open goes on only if a user is logged in afterwards.
            if (!VaultUtility.VaultService(Application).AnyUserLoggedIn || !VaultUtility.VaultService(Application).ServerPingSuccessful)
            {
                Application.CommandManager.Commands[Names.Commands.CommandVaultLogIn].Execute();
                if (!VaultUtility.VaultService(Application).AnyUserLoggedIn)
                {
                    return;
                }
            }

            VaultFileBrowser fileBrowser = new VaultFileBrowser(Application);
            // The comments box is hidden for this dialog and shown again at the end of the method.
            fileBrowser.CommentsBoxVisibility(false);
            DialogResult rc = fileBrowser.ShowDialog();
            // User select the file
            if (DialogResult.OK == rc)
            {
                Autodesk.Connectivity.WebServices.File selectedFile = fileBrowser.GetSelectedFile();
                Autodesk.Connectivity.WebServices.Folder selectedFolder = fileBrowser.GetSelectedFolder();
                if (selectedFile == null || selectedFolder == null)
                {
                    return;
                }

                // The workspace folder mirrors the vault folder, and the document path joins it
                // with the file name. For example, vault folder F and file A.dwg give <workspace
                // folder for F>\A.dwg.
                string targetFolderPath = VaultUtility.GetWorkspacePathFromVaultPath(Application, selectedFolder.FullName);
                string documentPath = System.IO.Path.Combine(targetFolderPath, selectedFile.Name);
                Document openedDoc = VaultUtility.GetDocumentFromPath(Application, documentPath);
                // The flag is the negation of CheckedOutToMe: it is true when the file is not
                // checked out to the current user, and in that case the file is made read-only
                // below.
                bool checkedOutToMe = !VaultUtility.CheckedOutToMe(Application, documentPath);
                bool cancelOpen = false;
                // Compare with local copies and decide if we need to re-download the file                
                bool hasLocalCopy = VaultUtility.LatestLocalCopyExists(Application, documentPath);
                if (openedDoc != null)
                {
                    // If the local copy is dirty, show a dialog to ask the user whether to save it or not
                    if (openedDoc.IsDirty())
                    {
                        rc = MessageBox.Show(Application.MDIParent.Window, Resources.IDS_MSG_Dirty_Doc,
                            Resources.IDS_LABEL_Vault, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        // Yes saves a copy of the open document and goes on, No goes on without
                        // saving, and Cancel stops the whole open.
                        if (rc == DialogResult.Yes)
                        {
                            VaultUtility.SaveDocumentCopy(openedDoc);
                        }
                        else if (rc == DialogResult.Cancel)
                        {
                            cancelOpen = true;
                        }
                    }
                    // The local copy is not dirty
                    else if (checkedOutToMe && openedDoc.IsReadOnly || (!checkedOutToMe && !openedDoc.IsReadOnly))
                    {
                        // This may happen with checking file into vault while is open
                        if (hasLocalCopy)
                        {
                            // Activating does not end the command. With a local copy, the code
                            // below still sets attributes and calls OpenDocument.
                            openedDoc.Activate();
                        }
                    }
                    // Close the local file first
                    if (!cancelOpen && !hasLocalCopy)
                    {
                        // Without a latest local copy, the open document is closed so the
                        // downloaded file can be opened in its place.
                        VaultUtility.CloseDocument(openedDoc);
                    }
                }
                if (!cancelOpen)
                {
                    // Need to re-download
                    if (!hasLocalCopy)
                    {
                        // Create the folder                        
                        if (!Directory.Exists(targetFolderPath))
                        {
                            try
                            {
                                // A failure here is shown to the user as an error and ends the
                                // command before any download.
                                Directory.CreateDirectory(targetFolderPath);
                            }
                            catch (Exception nex)
                            {
                                MessageBox.Show(Application.MDIParent.Window, ExceptionParser.Instance.GetMessage(nex), Resources.IDS_LABEL_ERROR);
                                return;
                            }
                        }
                        // Download the file
                        cancelOpen = !VaultUtility.DownloadVaultFile(Application, documentPath);
                    }
                    if (!cancelOpen)
                    {
                        // Set those attributes with consistent states between vault and local file system
                        if (checkedOutToMe)
                        {
                            // SetAttributes replaces all attributes. The file becomes read-only
                            // when it is not checked out to the user, and Normal (writable) when
                            // it is.
                            File.SetAttributes(documentPath, FileAttributes.ReadOnly);
                        }
                        else
                        {
                            File.SetAttributes(documentPath, FileAttributes.Normal);
                        }
                        VaultUtility.OpenDocument(Application, documentPath);
                    }
                }
            }
            // Shows the comments box again once the file browser dialog has closed.
            fileBrowser.CommentsBoxVisibility(true);
        }
    }
}
