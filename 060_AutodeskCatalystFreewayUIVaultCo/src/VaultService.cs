using System;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Handler of the vault service's events (a log in or out, a file's vault state changed).
    /// </summary>
    public delegate void VaultServiceEventHandler(object sender, VaultServiceEventArgs cmdEventArgs);

    /// <summary>
    /// The application's connection to the vault: who is logged in to which server and vault, the
    /// local workspace that mirrors the vault's folders, and the server's services. The plug-in
    /// registers one with the application's ServiceManager; commands reach it through
    /// VaultUtility.VaultService(application).
    /// </summary>
    public abstract class VaultService : Service
    {
        public static readonly Guid VaultServiceType = new Guid("5A1F6C52-3E0B-4D7A-9C55-7E2C0B9F41D3");

        public override Guid ServiceType
        {
            get { return VaultServiceType; }
        }

        /// <summary>Whether a user is logged in.</summary>
        public abstract bool AnyUserLoggedIn { get; }

        /// <summary>Whether the server still answers the logged-in session.</summary>
        public abstract bool ServerPingSuccessful { get; }

        /// <summary>The id the server knows the logged-in user by.</summary>
        public abstract long UserId { get; }

        /// <summary>The local folder mirroring the vault's root "$", ending in a separator.</summary>
        public abstract string Workspacepath { get; }

        public abstract VaultLoginInfo LoginInfo { get; }

        /// <summary>The server's service of the identifier ("VaultDocumentServiceIdentifier"); null when logged out.</summary>
        public abstract object GetVaultService(string identifier);

        /// <summary>Logs in with the info; throws what the server answers when it refuses.</summary>
        public abstract void LogIn(VaultLoginInfo info);

        public abstract void LogOut();

        /// <summary>Raised after a log in or out and after a file's state in the vault changed.</summary>
        public event VaultServiceEventHandler OnVaultEvent;

        public void FireVaultEvent(VaultServiceEventArgs args)
        {
            if (OnVaultEvent != null)
                OnVaultEvent(this, args);
        }
    }
}
