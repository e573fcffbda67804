using System;
using System.IO;
using Autodesk.Connectivity.WebServices;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// The vault service the plug-in registers: logs in to the server's security service and keeps
    /// the session's document service (with the retry wrapper DocumentServiceWse) for the commands
    /// and dialogs. The server is the one the login info names (e.g. "localhost"), reached at
    /// http://server/AutodeskDM/Services/.
    /// </summary>
    public class DefaultVaultService : VaultService
    {
        private static readonly Guid sUniqueIdentifier = new Guid("B7D2E0A4-61C9-4F3E-8A1D-2F6B5C8E9D07");

        private SecurityService mSecurityService;
        private DocumentServiceWse mDocumentService;
        private VaultLoginInfo mLoginInfo;

        public override Guid UniqueIdentifier
        {
            get { return sUniqueIdentifier; }
        }

        public override bool AnyUserLoggedIn
        {
            get { return mDocumentService != null; }
        }

        public override bool ServerPingSuccessful
        {
            get
            {
                if (mDocumentService == null)
                {
                    return false;
                }
                try
                {
                    mDocumentService.GetFolderRoot();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public override long UserId
        {
            get { return mSecurityService != null ? mSecurityService.SecurityHeaderValue.UserId : 0; }
        }

        public override string Workspacepath
        {
            get
            {
                if (mLoginInfo == null)
                {
                    return null;
                }
                string path = mLoginInfo.Workspace;
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    path += Path.DirectorySeparatorChar;
                }
                return path;
            }
        }

        public override VaultLoginInfo LoginInfo
        {
            get { return mLoginInfo; }
        }

        public override object GetVaultService(string identifier)
        {
            if (identifier == "VaultDocumentServiceIdentifier")
            {
                return mDocumentService;
            }
            return null;
        }

        private static string ServiceUrl(string server, string service)
        {
            return "http://" + server + "/AutodeskDM/Services/" + service + ".asmx";
        }

        public override void LogIn(VaultLoginInfo info)
        {
            SecurityService securityService = new SecurityService();
            securityService.Url = ServiceUrl(info.ServerString, "SecurityService");
            securityService.SignIn(info.Username, info.Password, info.Vault);

            if (AnyUserLoggedIn)
            {
                LogOut();
            }
            mSecurityService = securityService;
            mDocumentService = new DocumentServiceWse();
            mDocumentService.Url = ServiceUrl(info.ServerString, "DocumentService");
            mDocumentService.SecurityHeaderValue = securityService.SecurityHeaderValue;
            mLoginInfo = info;
            Directory.CreateDirectory(Workspacepath);
            FireVaultEvent(new VaultServiceEventArgs(null));
        }

        public override void LogOut()
        {
            try
            {
                mSecurityService.SignOut();
            }
            catch (Exception)
            {
                // The server may be gone; the session ends here all the same.
            }
            mSecurityService = null;
            mDocumentService = null;
            mLoginInfo = null;
            FireVaultEvent(new VaultServiceEventArgs(null));
        }
    }
}
