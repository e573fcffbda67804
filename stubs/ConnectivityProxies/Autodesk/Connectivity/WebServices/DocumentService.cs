// Stand-in for the data server SDK's document service proxy: each call goes to the server its Url
// names (stubs' InMemoryDataServer on this machine) with the session ticket of its security header.
using Connectivity.Proxies.Services;

namespace Autodesk.Connectivity.WebServices
{
    [System.Web.Services.WebServiceBinding(Name = "DocumentServiceSoap", Namespace = "http://AutodeskDM/Services")]
    public class DocumentService : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        public SecurityHeader SecurityHeaderValue;

        private InMemoryDataServer Server
        {
            get { return InMemoryDataServer.At(Url); }
        }

        private string Ticket
        {
            get { return SecurityHeaderValue == null ? null : SecurityHeaderValue.Ticket; }
        }

        public Folder GetFolderRoot()
        {
            return Server.GetFolderRoot(Ticket);
        }

        public Folder GetFolderById(long folderId)
        {
            return Server.GetFolderById(Ticket, folderId);
        }

        public Folder GetFolderByPath(string path)
        {
            return Server.GetFolderByPath(Ticket, path);
        }

        public Folder[] GetFoldersByParentId(long parentFolderId, bool recurse)
        {
            return Server.GetFoldersByParentId(Ticket, parentFolderId, recurse);
        }

        public Folder AddFolder(string folderName, long parentFolderId, bool isLibrary)
        {
            return Server.AddFolder(Ticket, folderName, parentFolderId, isLibrary);
        }

        public File[] GetLatestFilesByFolderId(long folderId, bool includeHidden)
        {
            return Server.GetLatestFilesByFolderId(Ticket, folderId, includeHidden);
        }

        public File[] FindLatestFilesByPaths(string[] filePaths)
        {
            return Server.FindLatestFilesByPaths(Ticket, filePaths);
        }

        public File AddFile(long folderId, string fileName, string comment, bool hidden, byte[] contents)
        {
            return Server.AddFile(Ticket, folderId, fileName, comment, hidden, contents);
        }

        public File CheckoutFile(long fileId, string comment)
        {
            return Server.CheckoutFile(Ticket, fileId, comment);
        }

        public File CheckinFile(long fileId, string comment, byte[] contents)
        {
            return Server.CheckinFile(Ticket, fileId, comment, contents);
        }

        public File UndoCheckoutFile(long fileId)
        {
            return Server.UndoCheckoutFile(Ticket, fileId);
        }

        public byte[] DownloadFile(long fileId)
        {
            return Server.DownloadFile(Ticket, fileId);
        }

        public void AddAttachment(long fileId, long attachmentFileId)
        {
            Server.AddAttachment(Ticket, fileId, attachmentFileId);
        }

        public void DeleteFileFromFolder(long fileId, long folderId)
        {
            Server.DeleteFileFromFolder(Ticket, fileId, folderId);
        }
    }
}
