using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// What a log in is made with: the server (host name, or host:port), the vault, the user, the local
    /// workspace folder and whether to log in automatically when the application starts. The login
    /// dialog keeps the last one in the user's settings; the password is kept encrypted for the user.
    /// </summary>
    public class VaultLoginInfo
    {
        public string ServerString = string.Empty;
        public string Vault = string.Empty;
        public string Username = string.Empty;
        public string Workspace = string.Empty;
        public bool AutoLogIn;

        [XmlIgnore]
        public string Password = string.Empty;

        /// <summary>The password as the settings keep it.</summary>
        public string ProtectedPassword
        {
            get
            {
                return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Password ?? string.Empty), null, DataProtectionScope.CurrentUser));
            }
            set
            {
                Password = string.IsNullOrEmpty(value) ? string.Empty
                    : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
            }
        }
    }
}
