using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;
using Autodesk.Connectivity.WebServices;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using File = Autodesk.Connectivity.WebServices.File;
using Folder = Autodesk.Connectivity.WebServices.Folder;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// What the vault commands do with the vault and the local workspace. A workspace path is a local
    /// file under the logged-in workspace folder; the vault path of the same file replaces the
    /// workspace folder by the vault's root "$/" (workspace\Designs\a.dwg is $/Designs/a.dwg).
    /// The operations that change the vault tell the user what the server answered when it refuses
    /// and return false.
    /// </summary>
    public static class VaultUtility
    {
        private static VaultBrowser sBrowserPane;

        public static VaultService VaultService(Application application)
        {
            return application.ServiceManager.GetService(VaultCommands.VaultService.VaultServiceType) as VaultService;
        }

        private static DocumentServiceWse DocumentService(Application application)
        {
            VaultService service = VaultService(application);
            return service == null ? null : service.GetVaultService("VaultDocumentServiceIdentifier") as DocumentServiceWse;
        }

        private static void ShowError(Application application, Exception ex)
        {
            MessageBox.Show(application.MDIParent.Window, ExceptionParser.Instance.GetMessage(ex), Resources.IDS_LABEL_ERROR);
        }

        private static void FireVaultEvent(Application application, string workspacePath)
        {
            VaultService(application).FireVaultEvent(new VaultServiceEventArgs(workspacePath));
        }

        #region Paths

        /// <summary>The vault path of a workspace file; null for a file outside the workspace.</summary>
        private static string GetVaultPathFromWorkspacePath(Application application, string workspacePath)
        {
            VaultService service = VaultService(application);
            string workspace = service == null ? null : service.Workspacepath;
            if (workspace == null || string.IsNullOrEmpty(workspacePath) || !workspacePath.StartsWith(workspace, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return "$/" + workspacePath.Substring(workspace.Length).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>The workspace folder of a vault folder ("$/Designs/Parts" is workspace\Designs\Parts).</summary>
        public static string GetWorkspacePathFromVaultPath(Application application, string vaultPath)
        {
            string subPath = vaultPath.TrimStart('$').Trim('/');
            return Path.Combine(VaultService(application).Workspacepath, subPath.Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>The file a visualization of the file is exported to and attached as (a.dwg: a.dwf).</summary>
        public static string GetAttachedPath(string path)
        {
            return string.IsNullOrEmpty(path) ? path : Path.ChangeExtension(path, ".dwf");
        }

        #endregion

        #region Vault state of a file

        /// <summary>The latest version of the workspace file in the vault; null when it is not in the vault
        /// (or nobody is logged in).</summary>
        public static File GetVaultFileFromWorkspacePath(Application application, string workspacePath)
        {
            DocumentServiceWse documentService = DocumentService(application);
            string vaultPath = GetVaultPathFromWorkspacePath(application, workspacePath);
            if (documentService == null || vaultPath == null)
            {
                return null;
            }
            return documentService.FindLatestFilesByPaths(new[] { vaultPath })[0];
        }

        public static Folder GetVaultFileOwnerFolder(Application application, File file)
        {
            return DocumentService(application).GetFolderById(file.FolderId);
        }

        public static bool CheckedOutToMe(Application application, string workspacePath)
        {
            File file = GetVaultFileFromWorkspacePath(application, workspacePath);
            return file != null && file.CheckedOut && file.CkOutUserId == VaultService(application).UserId;
        }

        /// <summary>Whether the workspace holds the file as the vault's latest version has it.</summary>
        public static bool LatestLocalCopyExists(Application application, string workspacePath)
        {
            File file = GetVaultFileFromWorkspacePath(application, workspacePath);
            if (file == null || !System.IO.File.Exists(workspacePath))
            {
                return false;
            }
            return System.IO.File.ReadAllBytes(workspacePath).SequenceEqual(DocumentService(application).DownloadFile(file.Id));
        }

        public static VaultDocumentStatus GetVaultFileStatus(Application application, string workspacePath)
        {
            File file = GetVaultFileFromWorkspacePath(application, workspacePath);
            if (file == null)
            {
                return VaultDocumentStatus.Unknown_QuestionMark;
            }
            if (file.CheckedOut && file.CkOutUserId == VaultService(application).UserId)
            {
                return VaultDocumentStatus.Checkedout;
            }
            bool latest = LatestLocalCopyExists(application, workspacePath);
            // a local copy that differs from the latest version was changed here when it is newer
            // than that version, else it is an earlier version
            bool changedHere = !latest && System.IO.File.Exists(workspacePath) && System.IO.File.GetLastWriteTime(workspacePath) > file.CkInDate;
            if (file.CheckedOut)
            {
                return latest || !System.IO.File.Exists(workspacePath) ? VaultDocumentStatus.CheckedBySomeone_BlueCross
                    : changedHere ? VaultDocumentStatus.SomeoneChecked_GreenCircleCross : VaultDocumentStatus.SomeoneCheckedEarlier_RedCircleCross;
            }
            return latest ? VaultDocumentStatus.Latest_EmptyCircle
                : changedHere ? VaultDocumentStatus.LocalFileChanged_GreenCircle : VaultDocumentStatus.OutOfDate_RedCircle;
        }

        #endregion

        #region Vault operations

        /// <summary>Writes the vault's latest version of the file to the workspace.</summary>
        public static bool DownloadVaultFile(Application application, string workspacePath)
        {
            try
            {
                File file = GetVaultFileFromWorkspacePath(application, workspacePath);
                if (file == null)
                {
                    return false;
                }
                byte[] contents = DocumentService(application).DownloadFile(file.Id);
                Directory.CreateDirectory(Path.GetDirectoryName(workspacePath));
                if (System.IO.File.Exists(workspacePath))
                {
                    System.IO.File.SetAttributes(workspacePath, FileAttributes.Normal);
                }
                System.IO.File.WriteAllBytes(workspacePath, contents);
                FireVaultEvent(application, workspacePath);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        /// <summary>Checks the file out to the user; with download, the workspace gets the latest version
        /// unless it has it. The workspace file becomes writable.</summary>
        public static bool CheckOutFile(Application application, string workspacePath, bool download, string comment)
        {
            try
            {
                File file = GetVaultFileFromWorkspacePath(application, workspacePath);
                DocumentService(application).CheckoutFile(file.Id, comment);
                if (download && !LatestLocalCopyExists(application, workspacePath) && !DownloadVaultFile(application, workspacePath))
                {
                    return false;
                }
                System.IO.File.SetAttributes(workspacePath, FileAttributes.Normal);
                FireVaultEvent(application, workspacePath);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        /// <summary>Checks the workspace file in as the file's new version; the workspace copy becomes read-only.</summary>
        public static bool CheckInFile(Application application, string workspacePath, string comments)
        {
            try
            {
                File file = GetVaultFileFromWorkspacePath(application, workspacePath);
                DocumentService(application).CheckinFile(file.Id, comments, System.IO.File.ReadAllBytes(workspacePath));
                System.IO.File.SetAttributes(workspacePath, FileAttributes.ReadOnly);
                FireVaultEvent(application, workspacePath);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        /// <summary>Ends the user's check-out without a new version; the workspace gets the latest version
        /// back, read-only.</summary>
        public static bool UndoCheckOutFile(Application application, string workspacePath)
        {
            try
            {
                File file = GetVaultFileFromWorkspacePath(application, workspacePath);
                DocumentService(application).UndoCheckoutFile(file.Id);
                if (!DownloadVaultFile(application, workspacePath))
                {
                    return false;
                }
                System.IO.File.SetAttributes(workspacePath, FileAttributes.ReadOnly);
                FireVaultEvent(application, workspacePath);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        /// <summary>Adds a local file to the vault folder (made where missing) under the workspace file's
        /// name; the workspace then holds it, read-only.</summary>
        public static bool AddFileToVault(Application application, string localPath, string vaultFolder, string workspacePath, bool hidden, string comments)
        {
            try
            {
                DocumentServiceWse documentService = DocumentService(application);
                Folder folder = documentService.GetFolderRoot();
                foreach (string name in vaultFolder.TrimStart('$').Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Folder child = documentService.GetFoldersByParentId(folder.Id, false).FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                    folder = child ?? documentService.AddFolder(name, folder.Id, false);
                }
                documentService.AddFile(folder.Id, Path.GetFileName(workspacePath), comments, hidden, System.IO.File.ReadAllBytes(localPath));
                if (!string.Equals(Path.GetFullPath(localPath), Path.GetFullPath(workspacePath), StringComparison.OrdinalIgnoreCase))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(workspacePath));
                    if (System.IO.File.Exists(workspacePath))
                    {
                        System.IO.File.SetAttributes(workspacePath, FileAttributes.Normal);
                    }
                    System.IO.File.Copy(localPath, workspacePath, true);
                }
                System.IO.File.SetAttributes(workspacePath, FileAttributes.ReadOnly);
                FireVaultEvent(application, workspacePath);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        public static bool AddVisualizationAttachment(Application application, string workspacePath, string attachmentWorkspacePath)
        {
            try
            {
                File file = GetVaultFileFromWorkspacePath(application, workspacePath);
                File attachment = GetVaultFileFromWorkspacePath(application, attachmentWorkspacePath);
                DocumentService(application).AddAttachment(file.Id, attachment.Id);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        public static bool DeleteFileFromVault(Application application, File file, string vaultFolder)
        {
            try
            {
                DocumentServiceWse documentService = DocumentService(application);
                documentService.DeleteFileFromFolder(file.Id, documentService.GetFolderByPath(vaultFolder).Id);
                return true;
            }
            catch (Exception ex)
            {
                ShowError(application, ex);
                return false;
            }
        }

        public static void DeleteLocalFile(string path)
        {
            if (System.IO.File.Exists(path))
            {
                System.IO.File.SetAttributes(path, FileAttributes.Normal);
                System.IO.File.Delete(path);
            }
        }

        #endregion

        #region Documents

        /// <summary>The open document of the file; null when it is not open.</summary>
        public static Document GetDocumentFromPath(Application application, string path)
        {
            return application.Documents.FirstOrDefault(d => string.Equals(d.Storage.Filename, path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Opens the file with the translator of its extension (or activates it when it is open);
        /// a read-only file opens read-only.</summary>
        public static void OpenDocument(Application application, string path)
        {
            Document document = GetDocumentFromPath(application, path);
            if (document == null && System.IO.File.Exists(path))
            {
                Translator translator = application.Translators.GetTranslatorForFilename(path);
                if (translator == null)
                {
                    return;
                }
                TranslatorOpenOptions options = translator.CreateOpenOptions();
                options.FileName = path;
                options.OpenVisibly = true;
                TranslatorOpenResults results = translator.Open(options);
                document = results.Succeeded ? results.Documents.OfType<Document>().FirstOrDefault() : null;
                if (document == null)
                {
                    return;
                }
                document.Storage.Filename = path;
                document.IsReadOnly = (System.IO.File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
                if (!application.Documents.Contains(document))
                {
                    application.Documents.Add(document);
                }
            }
            if (document != null)
            {
                document.Activate();
                UpdateBrowserNodeStatus(document, null);
            }
        }

        public static void CloseDocument(Document document)
        {
            if (document == null)
            {
                return;
            }
            Application application = document.Application;
            application.Documents.Remove(document);
            if (application.ActiveDocument == document)
            {
                application.ActiveDocument = application.Documents.LastOrDefault();
            }
        }

        /// <summary>Saves the document to its file with the translator of its extension; it is marked saved
        /// (not changed) only when the export succeeds.</summary>
        public static void SaveDocumentCopy(Document document)
        {
            string path = document.Storage.Filename;
            Translator translator = document.Application.Translators.GetTranslatorForFilename(path);
            if (translator == null)
            {
                return;
            }
            if (System.IO.File.Exists(path))
            {
                System.IO.File.SetAttributes(path, FileAttributes.Normal);
            }
            TranslatorExportOptions options = translator.CreateExportOptions();
            options.FileName = path;
            options.Document = document;
            if (translator.Export(options).Succeeded)
            {
                document.ClearDirty();
            }
        }

        #endregion

        #region Browser

        /// <summary>Shows the vault's pane (the open drawings and their vault state) beside the documents.</summary>
        public static void AddBrowserPaneForVault(Application application, VaultLoginInfo info)
        {
            Form window = application.MDIParent.Window;
            if (sBrowserPane != null)
            {
                window.Controls.Remove(sBrowserPane);
                sBrowserPane.Dispose();
            }
            sBrowserPane = new VaultBrowser(application, info);
            sBrowserPane.Dock = DockStyle.Right;
            window.Controls.Add(sBrowserPane);
        }

        /// <summary>Tells the vault's views that the document's state in the vault may have changed; its
        /// browser's top node redraws its vault icon.</summary>
        public static void UpdateBrowserNodeStatus(Document document, File vaultFile)
        {
            Application application = document.Application;
            if (VaultService(application) == null || !VaultService(application).AnyUserLoggedIn)
            {
                return;
            }
            BrowserManager browserManager = FreewayBrowserPlugIn.BrowserManager;
            BrowserControl browserControl = browserManager == null ? null : browserManager.GetBrowserControlFor(document as FreewayDocument);
            TopBrowserComponentNode topNode = browserControl == null ? null : browserControl.AssemblyTree.TopComponent as TopBrowserComponentNode;
            if (topNode != null)
            {
                foreach (object gadget in topNode.Gadgets)
                {
                    if (gadget is DocumentTopComponentGadget)
                    {
                        ((DocumentTopComponentGadget)gadget).SetImages();
                    }
                }
            }
            FireVaultEvent(application, document.Storage.Filename);
        }

        #endregion
    }
}
