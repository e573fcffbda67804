// Stand-in for the data server itself, as the SDK's SecurityService and DocumentService proxies
// reach it: a plain in-memory server, one per host name, started by whoever runs it on this machine
// (InMemoryDataServer.Start("localhost")). It keeps its users, vaults, folders and the versions of
// each file; a sign-in checks the user's name and password and the vault, and every document call
// checks its session ticket. Faults come back as SOAP faults whose detail carries the error code
// (<sl:errorcode>), as the server's do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;

namespace Autodesk.Connectivity.WebServices
{
    public class InMemoryDataServer
    {
        // the error codes this stand-in raises
        public const int ErrorSignIn = 100, ErrorTicket = 101, ErrorVault = 102, ErrorNoFolder = 1000,
            ErrorNoFile = 1001, ErrorFolderExists = 1002, ErrorFileExists = 1003, ErrorCheckedOut = 1004, ErrorNotCheckedOut = 1005;

        private static readonly Dictionary<string, InMemoryDataServer> sServers = new Dictionary<string, InMemoryDataServer>(StringComparer.OrdinalIgnoreCase);

        private class Session { public string Vault; public long UserId; }
        private class Vault { public List<Folder> Folders = new List<Folder>(); public List<File> Files = new List<File>(); public Dictionary<long, byte[]> Contents = new Dictionary<long, byte[]>(); public Dictionary<long, List<long>> Attachments = new Dictionary<long, List<long>>(); }

        private readonly Dictionary<string, string> mPasswords = new Dictionary<string, string>();
        private readonly List<string> mUsers = new List<string>();
        private readonly Dictionary<string, Vault> mVaults = new Dictionary<string, Vault>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Session> mSessions = new Dictionary<string, Session>();
        private long mLastId;

        /// <summary>Starts (or returns) the server answering for the host name.</summary>
        public static InMemoryDataServer Start(string host)
        {
            lock (sServers)
            {
                InMemoryDataServer server;
                if (!sServers.TryGetValue(host, out server))
                    sServers[host] = server = new InMemoryDataServer();
                return server;
            }
        }

        /// <summary>Stops the server of the host name; calls to it fail as to a host nobody answers on.</summary>
        public static void Stop(string host)
        {
            lock (sServers)
                sServers.Remove(host);
        }

        /// <summary>The server a service address (http://host/...) reaches.</summary>
        public static InMemoryDataServer At(string url)
        {
            string host = new Uri(url).Authority;
            lock (sServers)
            {
                InMemoryDataServer server;
                if (!sServers.TryGetValue(host, out server))
                    throw new System.Net.WebException("Unable to connect to the remote server " + host, System.Net.WebExceptionStatus.ConnectFailure);
                return server;
            }
        }

        public void AddUser(string name, string password)
        {
            mUsers.Add(name);
            mPasswords[name] = password;
        }

        public void AddVault(string name)
        {
            Vault vault = new Vault();
            vault.Folders.Add(new Folder { Id = ++mLastId, ParId = -1, Name = "$", FullName = "$" });
            mVaults[name] = vault;
        }

        private static SoapException Fault(int code, string message)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement detail = doc.CreateElement(SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            detail.SetAttribute("xmlns:sl", "http://AutodeskDM/Services");
            XmlElement errorCode = doc.CreateElement("sl", "errorcode", "http://AutodeskDM/Services");
            errorCode.InnerText = code.ToString();
            detail.AppendChild(errorCode);
            return new SoapException(message, SoapException.ServerFaultCode, "", detail);
        }

        #region Security service

        public string SignIn(string userName, string userPassword, string knowledgeVault, out long userId)
        {
            lock (this)
            {
                string password;
                if (userName == null || !mPasswords.TryGetValue(userName, out password) || password != (userPassword ?? ""))
                    throw Fault(ErrorSignIn, "The user name or password is not correct.");
                if (knowledgeVault == null || !mVaults.ContainsKey(knowledgeVault))
                    throw Fault(ErrorVault, "There is no vault named '" + knowledgeVault + "'.");
                userId = mUsers.IndexOf(userName) + 1;
                string ticket = Guid.NewGuid().ToString();
                mSessions[ticket] = new Session { Vault = knowledgeVault, UserId = userId };
                return ticket;
            }
        }

        public void SignOut(string ticket)
        {
            lock (this)
                mSessions.Remove(ticket ?? "");
        }

        private Session Check(string ticket, out Vault vault)
        {
            Session session;
            if (ticket == null || !mSessions.TryGetValue(ticket, out session))
                throw Fault(ErrorTicket, "The session is not signed in.");
            vault = mVaults[session.Vault];
            return session;
        }

        #endregion

        #region Document service

        private static Folder Copy(Folder f)
        {
            return new Folder { Id = f.Id, ParId = f.ParId, Name = f.Name, FullName = f.FullName, NumClds = f.NumClds };
        }

        private static File Copy(File f)
        {
            return f == null ? null : new File { Id = f.Id, MasterId = f.MasterId, FolderId = f.FolderId, Name = f.Name, VerNum = f.VerNum, Comm = f.Comm,
                CheckedOut = f.CheckedOut, CkOutUserId = f.CkOutUserId, Hidden = f.Hidden, CkInDate = f.CkInDate, FileSize = f.FileSize };
        }

        private static Folder FolderOf(Vault vault, long id)
        {
            Folder folder = vault.Folders.FirstOrDefault(f => f.Id == id);
            if (folder == null)
                throw Fault(ErrorNoFolder, "There is no folder " + id + ".");
            return folder;
        }

        // the latest version of each file of the vault
        private static IEnumerable<File> Latest(Vault vault)
        {
            return vault.Files.GroupBy(f => f.MasterId).Select(g => g.OrderBy(f => f.VerNum).Last());
        }

        private static File LatestOf(Vault vault, long fileId)
        {
            File any = vault.Files.FirstOrDefault(f => f.Id == fileId);
            if (any == null)
                throw Fault(ErrorNoFile, "There is no file " + fileId + ".");
            return Latest(vault).First(f => f.MasterId == any.MasterId);
        }

        public Folder GetFolderRoot(string ticket)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                return Copy(vault.Folders[0]);
            }
        }

        public Folder GetFolderById(string ticket, long folderId)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                return Copy(FolderOf(vault, folderId));
            }
        }

        public Folder GetFolderByPath(string ticket, string path)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                Folder folder = vault.Folders.FirstOrDefault(f => string.Equals(f.FullName, (path ?? "").TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
                if (folder == null)
                    throw Fault(ErrorNoFolder, "There is no folder " + path + ".");
                return Copy(folder);
            }
        }

        public Folder[] GetFoldersByParentId(string ticket, long parentFolderId, bool recurse)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                List<Folder> found = new List<Folder>();
                List<long> parents = new List<long> { FolderOf(vault, parentFolderId).Id };
                for (int i = 0; i < parents.Count; i++)
                {
                    foreach (Folder child in vault.Folders.Where(f => f.ParId == parents[i]))
                    {
                        found.Add(Copy(child));
                        if (recurse)
                            parents.Add(child.Id);
                    }
                }
                return found.ToArray();
            }
        }

        public Folder AddFolder(string ticket, string folderName, long parentFolderId, bool isLibrary)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                Folder parent = FolderOf(vault, parentFolderId);
                if (string.IsNullOrEmpty(folderName) || folderName.IndexOfAny(new[] { '/', '\\', '$' }) >= 0)
                    throw Fault(ErrorNoFolder, "'" + folderName + "' is not a folder name.");
                if (vault.Folders.Any(f => f.ParId == parent.Id && string.Equals(f.Name, folderName, StringComparison.OrdinalIgnoreCase)))
                    throw Fault(ErrorFolderExists, "The folder " + parent.FullName + "/" + folderName + " exists already.");
                Folder folder = new Folder { Id = ++mLastId, ParId = parent.Id, Name = folderName, FullName = parent.FullName + "/" + folderName };
                vault.Folders.Add(folder);
                parent.NumClds++;
                return Copy(folder);
            }
        }

        public File[] GetLatestFilesByFolderId(string ticket, long folderId, bool includeHidden)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                FolderOf(vault, folderId);
                return Latest(vault).Where(f => f.FolderId == folderId && (includeHidden || !f.Hidden)).OrderBy(f => f.Name).Select(Copy).ToArray();
            }
        }

        /// <summary>The latest version of the file at each vault path ("$/Folder/name"); null where there is none.</summary>
        public File[] FindLatestFilesByPaths(string ticket, string[] filePaths)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                return filePaths.Select(path =>
                {
                    int cut = path.LastIndexOf('/');
                    Folder folder = cut < 0 ? null : vault.Folders.FirstOrDefault(f => string.Equals(f.FullName, path.Substring(0, cut), StringComparison.OrdinalIgnoreCase));
                    return folder == null ? null : Copy(Latest(vault).FirstOrDefault(f => f.FolderId == folder.Id && string.Equals(f.Name, path.Substring(cut + 1), StringComparison.OrdinalIgnoreCase)));
                }).ToArray();
            }
        }

        public File AddFile(string ticket, long folderId, string fileName, string comment, bool hidden, byte[] contents)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                FolderOf(vault, folderId);
                if (Latest(vault).Any(f => f.FolderId == folderId && string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase)))
                    throw Fault(ErrorFileExists, "The file " + fileName + " is in the folder already.");
                long id = ++mLastId;
                File file = new File { Id = id, MasterId = id, FolderId = folderId, Name = fileName, VerNum = 1, Comm = comment, Hidden = hidden,
                    CkInDate = DateTime.Now, FileSize = contents.Length };
                vault.Files.Add(file);
                vault.Contents[id] = (byte[])contents.Clone();
                return Copy(file);
            }
        }

        public File CheckoutFile(string ticket, long fileId, string comment)
        {
            lock (this)
            {
                Vault vault;
                Session session = Check(ticket, out vault);
                File latest = LatestOf(vault, fileId);
                if (latest.CheckedOut)
                    throw Fault(ErrorCheckedOut, "The file " + latest.Name + " is checked out by " + UserName(latest.CkOutUserId) + ".");
                latest.CheckedOut = true;
                latest.CkOutUserId = session.UserId;
                return Copy(latest);
            }
        }

        /// <summary>Ends the user's check-out with a new version holding the contents.</summary>
        public File CheckinFile(string ticket, long fileId, string comment, byte[] contents)
        {
            lock (this)
            {
                Vault vault;
                Session session = Check(ticket, out vault);
                File latest = CheckedOutBy(session, LatestOf(vault, fileId));
                latest.CheckedOut = false;
                latest.CkOutUserId = 0;
                long id = ++mLastId;
                File version = new File { Id = id, MasterId = latest.MasterId, FolderId = latest.FolderId, Name = latest.Name, VerNum = latest.VerNum + 1,
                    Comm = comment, Hidden = latest.Hidden, CkInDate = DateTime.Now, FileSize = contents.Length };
                vault.Files.Add(version);
                vault.Contents[id] = (byte[])contents.Clone();
                List<long> attachments;
                if (vault.Attachments.TryGetValue(latest.Id, out attachments))
                    vault.Attachments[id] = new List<long>(attachments);
                return Copy(version);
            }
        }

        public File UndoCheckoutFile(string ticket, long fileId)
        {
            lock (this)
            {
                Vault vault;
                Session session = Check(ticket, out vault);
                File latest = CheckedOutBy(session, LatestOf(vault, fileId));
                latest.CheckedOut = false;
                latest.CkOutUserId = 0;
                return Copy(latest);
            }
        }

        private File CheckedOutBy(Session session, File latest)
        {
            if (!latest.CheckedOut || latest.CkOutUserId != session.UserId)
                throw Fault(ErrorNotCheckedOut, "The file " + latest.Name + " is not checked out to you.");
            return latest;
        }

        private string UserName(long userId)
        {
            return userId > 0 && userId <= mUsers.Count ? mUsers[(int)userId - 1] : "?";
        }

        public byte[] DownloadFile(string ticket, long fileId)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                byte[] contents;
                if (!vault.Contents.TryGetValue(fileId, out contents))
                    throw Fault(ErrorNoFile, "There is no file " + fileId + ".");
                return (byte[])contents.Clone();
            }
        }

        /// <summary>Attaches a file (e.g. a visualization) to the latest version of another.</summary>
        public void AddAttachment(string ticket, long fileId, long attachmentFileId)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                File file = LatestOf(vault, fileId);
                File attachment = LatestOf(vault, attachmentFileId);
                List<long> attachments;
                if (!vault.Attachments.TryGetValue(file.Id, out attachments))
                    vault.Attachments[file.Id] = attachments = new List<long>();
                if (!attachments.Contains(attachment.MasterId))
                    attachments.Add(attachment.MasterId);
            }
        }

        /// <summary>Removes every version of the file from the folder; a checked-out file stays.</summary>
        public void DeleteFileFromFolder(string ticket, long fileId, long folderId)
        {
            lock (this)
            {
                Vault vault;
                Check(ticket, out vault);
                File latest = LatestOf(vault, fileId);
                if (latest.FolderId != FolderOf(vault, folderId).Id)
                    throw Fault(ErrorNoFile, "The file " + latest.Name + " is not in folder " + folderId + ".");
                if (latest.CheckedOut)
                    throw Fault(ErrorCheckedOut, "The file " + latest.Name + " is checked out by " + UserName(latest.CkOutUserId) + ".");
                foreach (File version in vault.Files.Where(f => f.MasterId == latest.MasterId).ToList())
                {
                    vault.Files.Remove(version);
                    vault.Contents.Remove(version.Id);
                    vault.Attachments.Remove(version.Id);
                }
            }
        }

        #endregion
    }
}
