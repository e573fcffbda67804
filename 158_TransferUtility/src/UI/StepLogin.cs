/*
 * Runs the wizard's login page for the remote server: the user types a user name, password,
 * database and server, or ticks the Windows account box to take the name from the current Windows
 * identity. Next is enabled only while the user name, database and server boxes are non-empty; a
 * password is not required. On Next, OnNext compares the trimmed entries with those cached at the
 * last Next and the transfer option with the last one, and any difference sets
 * Wizard.NewLoginNeeded. If a login is needed or no command exists yet, it builds a new
 * TransferCommand and signs in to DCLocation and to the remote server, with source and destination
 * set by the transfer direction.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Security.Principal;

using CCServerProxies.Security;
using ProxyContent.Content;
using Connectivity.Proxies.Information;

using Connectivity.Library.Common.Resources;
using Connectivity.Library.Common.ContentCenter.Objects;

namespace TransferUtility.UI
{
    public partial class StepLogin : BaseStep
    {
        /// <summary>
        /// Entries as of the last Next; starting empty means the first Next always counts as a
        /// change, since Next needs a user name.
        /// </summary>
        private string cacheUserName = "";
        private string cachePWD = "";
        private string cacheDBName = "";
        private string cacheServer = "";
        /// <summary>
        /// Shown in the password box while the Windows account box is ticked, and passed to
        /// SignInRC as the password text.
        /// </summary>
        private const string WA_PWD					= "********";

        /// <summary>
        /// Transfer option seen at the last Next; eNone until the first Next records one.
        /// </summary>
        private TransferTo lastOption				= TransferTo.eNone;
		private const string TU_LOG_FILE_NAME		= "Library Transfer Guide {0}.log";

        public
        StepLogin()
        {
            InitializeComponent();
        }

        private
        bool NextEnabled()
        {
            return (!string.IsNullOrEmpty(txtDatabase.Text) && !string.IsNullOrEmpty(txtServer.Text) && !string.IsNullOrEmpty(txtUserName.Text));
        }

        public
        override
        void BeforeStepLoad(StepEventArgs e)
        {
            base.BeforeStepLoad(e);
            // Runs each time the page is entered, restoring its help topic and the Next state for
            // the current entries.
            Wizard.SetupHelpID("CC_LibraryTransferGuide_Login_Page");
            Wizard.btnNext.Enabled = this.NextEnabled();
        }

        private
        void StepLogin_Load(object sender, EventArgs e)
        {
            // Only a partial read-write context pre-fills the boxes, and the password is always
            // left blank.
            if (Wizard.SecurityContext != null && Wizard.SecurityContext.AccessOption == SecurityContext.AccessOptionEnum.ePartialReadWrite)
            {
                txtUserName.Text = Wizard.SecurityContext.UserName;
                txtPassword.Text = "";
                txtServer.Text = Wizard.SecurityContext.RemoteHost;
                txtDatabase.Text = Wizard.SecurityContext.KnowledgeVault;
            }
        }

        private
        void txtUserName_TextChanged(object sender, EventArgs e)
        {
            Wizard.btnNext.Enabled = this.NextEnabled();
        }

        private
        void txtPassword_TextChanged(object sender, EventArgs e)
        {
            Wizard.btnNext.Enabled = this.NextEnabled();
        }

        private
        void txtServer_TextChanged(object sender, EventArgs e)
        {
            Wizard.btnNext.Enabled = this.NextEnabled();
        }

        private
        void txtDatabase_TextChanged(object sender, EventArgs e)
        {
            Wizard.btnNext.Enabled = this.NextEnabled();
        }

        /// <summary>
        /// Each of these four checks trims the box's text and compares it with its cached value
        /// ignoring case, so "Server1 " and "server1" count as unchanged.
        /// </summary>
        private
        bool IsUserNameChanged()
        {
            if (string.Compare(cacheUserName, txtUserName.Text.Trim(), true) != 0)
                return true;

            return false;
        }

        private
        bool IsPWDChanged()
        {
            if (string.Compare(cachePWD, txtPassword.Text.Trim(), true) != 0)
                return true;

            return false;
        }

        private
        bool IsDBNameChanged()
        {
            if (string.Compare(cacheDBName, txtDatabase.Text.Trim(), true) != 0)
                return true;

            return false;
        }

        private
        bool IsServerChanged()
        {
            if (string.Compare(cacheServer, txtServer.Text.Trim(), true) != 0)
                return true;

            return false;
        }
 
        public
        override
        void OnNext(StepEventArgs sea)
        {
            if (IsUserNameChanged() || IsPWDChanged() || IsDBNameChanged() || IsServerChanged())
            {
                cacheUserName = txtUserName.Text.Trim();
                cachePWD = txtPassword.Text.Trim();
                cacheDBName = txtDatabase.Text.Trim();
                cacheServer = txtServer.Text.Trim();
                Wizard.NewLoginNeeded = true;
            }

            // Switching the transfer option after an earlier Next forces a new login even if all
            // entries are the same.
            if (lastOption == TransferTo.eNone)
            {
                lastOption = Wizard.TransferOption;
            }
            else if (lastOption != Wizard.TransferOption)
            {
                Wizard.NewLoginNeeded = true;
                lastOption = Wizard.TransferOption;
            }

            // An existing command is reused only while nothing has changed; otherwise a new one
            // replaces it.
            if (!Wizard.NewLoginNeeded && Wizard.TransferCMD != null)
                return;

            Wizard.TransferCMD = new TransferCommand(Wizard.InventorVersion, TU_LOG_FILE_NAME);

			TransferCommand.Target dcTarget, rcTarget;
			// Transferring to DC makes DCLocation the destination and the remote server the
			// source; the other direction swaps them.
			if (Wizard.TransferToDC)
			{
				dcTarget = TransferCommand.Target.eDestination;
				rcTarget = TransferCommand.Target.eSource;
			}
			else
			{
				dcTarget = TransferCommand.Target.eSource;
				rcTarget = TransferCommand.Target.eDestination;
			}
				
            try
            {
				Wizard.TransferCMD.SignInDC(dcTarget, Wizard.DCLocation);

                // The wait cursor and disabled Next cover the remote sign-in; the finally restores
                // the cursor but leaves Next as it is.
                Cursor.Current = Cursors.WaitCursor;
                Wizard.btnNext.Enabled = false;

                Wizard.TransferCMD.SignInRC(rcTarget, txtUserName.Text.Trim(), txtPassword.Text.Trim(), txtDatabase.Text.Trim(), txtServer.Text.Trim(), chkUseWA.Checked);
            }
            catch (Exception e)
            {
                // Errors the base step recognises set Cancel so the page reports failure, while
                // any other error is rethrown.
                if (!HandleKnownException(e))
                    throw e;

                sea.Cancel = true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
		}
        
        private void chkUseWA_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseWA.Checked)
            {
                txtUserName.Text = WindowsIdentity.GetCurrent().Name;
                txtPassword.Text = WA_PWD;
                txtUserName.ReadOnly = true;
                txtPassword.ReadOnly = true;
            }
            else
            {
                txtUserName.ReadOnly = false;
                txtPassword.ReadOnly = false;
                txtPassword.Text = "";
            }
        }

        protected
        override
        void AlignControls()
        {
            base.AlignControls();
            // Stretches each box so its right edge ends 30 pixels short of this.Right; with Right
            // 500 and Left 120 a box gets width 350.
            int rightPos = this.Right - 30;

            txtUserName.Width = rightPos - txtUserName.Left;
            txtPassword.Width = rightPos - txtPassword.Left;
            txtServer.Width = rightPos - txtServer.Left;
            txtDatabase.Width = rightPos - txtDatabase.Left;
            chkUseWA.Width = rightPos - chkUseWA.Left;
        }
    }
}
