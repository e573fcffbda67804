/*
 * Logs the user in to the vault, either through the login dialog or silently when the command runs
 * with a VaultAutoLogIn context set to E_YES. After a login, if a document is open, it adds the
 * vault gadget to that document's browser tree and refreshes the vault status of its nodes. The
 * dialog's collapsed state is carried between runs in mIsCollapsed.
 */
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Passed as the command's ExecuteContext to ask CommandVaultLogIn for the silent path. Any
    /// other context, or null, leads to the dialog.
    /// </summary>
    public class VaultAutoLogIn
    {
        public enum AutoLog
        {
            E_YES,E_NO
        }

        public AutoLog Autolog = AutoLog.E_NO;

        public VaultAutoLogIn(AutoLog autolog)
        {
            Autolog = autolog;
        }
    }

    public class CommandVaultLogIn : Command
    {
        /// <summary>
        /// Remembers whether the login dialog was collapsed when it last closed, so the next dialog
        /// opens the same way.
        /// </summary>
        private bool mIsCollapsed;
        public CommandVaultLogIn(Application application)
            : base(application) { }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CommandVaultLogIn; }
        }

        public override bool Enabled
        {
            get { return !VaultUtility.VaultService(Application).AnyUserLoggedIn; }
        }

        protected override void OnExecute()
        {
            bool autolog = false;
            if((ExecuteContext != null) && (ExecuteContext is VaultAutoLogIn) && 
                ((ExecuteContext as VaultAutoLogIn).Autolog == VaultAutoLogIn.AutoLog.E_YES))
            {
                autolog = true;
            }
            if (!autolog)
            {
                var dialog = new VaultLoginDialog(Application, mIsCollapsed);
                DialogResult rc = dialog.ShowDialog();
                // Read before the result is checked, so the collapsed state is saved even when the
                // user cancels.
                mIsCollapsed = dialog.IsCollapsed;
                if (rc != DialogResult.OK)
                {
                    return;
                }
                var loginInfo = VaultUtility.VaultService(Application).LoginInfo;
                // The user name and server string are appended to the logged-in message, separated
                // by " : " and " @  ".
                string vaultString = " : " + loginInfo.Username + " @  " + loginInfo.ServerString;
                MessageBox.Show(dialog, Resources.IDS_MSG_LoggedIn + vaultString, Resources.IDS_MSG_LoggedIn);
                // Adds a browser pane for the vault that was just logged in to.
                VaultUtility.AddBrowserPaneForVault(Application, loginInfo);
            }
            else
            {
                var dialog = new VaultLoginDialog(Application, mIsCollapsed);
                // The dialog is created only for its login logic and is never shown. LogIn runs
                // only if IsAutoLogIn reports that automatic login applies.
                if (dialog.IsAutoLogIn())
                {
                    dialog.LogIn(false);                  
                }
                // Clearing the context means the next run without a new VaultAutoLogIn shows the
                // dialog again.
                ExecuteContext = null;
                // A silent login may fail or be skipped, and then nothing else is done.
                if (!VaultUtility.VaultService(Application).AnyUserLoggedIn) return;
            }

            // Without an active document there is no browser tree to update.
            if (Application.ActiveDocument == null) return;

            BrowserManager browserManager = FreewayBrowserPlugIn.BrowserManager;
            BrowserControl browserControl = browserManager.GetBrowserControlFor((Application.ActiveDocument as FreewayDocument));
            TopBrowserComponentNode topCompNode = ((BrowserTree)browserControl.AssemblyTree).TopComponent as TopBrowserComponentNode;
            // The cast chain assumes the active document is a FreewayDocument with a browser
            // control whose tree's top component is a TopBrowserComponentNode.
            topCompNode.AddRemoveVaultGadget(true);    
            VaultUtility.UpdateBrowserNodeStatus(Application.ActiveDocument, null);
        }
    }
}
