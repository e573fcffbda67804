using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Asks for the server, vault, user name and password and logs in to the vault with them. Its
    /// options (shown when not collapsed) are the local workspace folder and whether to log in
    /// automatically when the application starts. A successful log in keeps what was entered in the
    /// user's settings, which fill the dialog the next time.
    /// </summary>
    public class VaultLoginDialog : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        private readonly Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        private bool mIsCollapsed;

        private Label mServerLabel;
        private TextBox mServerBox;
        private Label mVaultLabel;
        private TextBox mVaultBox;
        private Label mUserLabel;
        private TextBox mUserBox;
        private Label mPasswordLabel;
        private TextBox mPasswordBox;
        private Button mOptionsButton;
        private Panel mOptionsPanel;
        private Label mWorkspaceLabel;
        private TextBox mWorkspaceBox;
        private CheckBox mAutoLogInBox;
        private Button mLogInButton;
        private Button mCancelButton;

        public VaultLoginDialog(Autodesk.Catalyst.Components.Framework.Objects.Application application, bool isCollapsed)
        {
            mApplication = application;
            InitializeComponent();

            VaultLoginInfo info = LoadSettings();
            mServerBox.Text = info.ServerString;
            mVaultBox.Text = info.Vault;
            mUserBox.Text = info.Username;
            mPasswordBox.Text = info.Password;
            mWorkspaceBox.Text = info.Workspace.Length != 0 ? info.Workspace
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Vault Workspace");
            mAutoLogInBox.Checked = info.AutoLogIn;
            SetCollapsed(isCollapsed);
        }

        /// <summary>Whether the options are hidden.</summary>
        public bool IsCollapsed
        {
            get { return mIsCollapsed; }
        }

        /// <summary>Where the last successful log in is kept.</summary>
        public static string SettingsFile
        {
            get
            {
                return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk"), "VaultCommands"), "VaultLogIn.xml");
            }
        }

        private static VaultLoginInfo LoadSettings()
        {
            try
            {
                using (FileStream stream = File.OpenRead(SettingsFile))
                {
                    return (VaultLoginInfo)new XmlSerializer(typeof(VaultLoginInfo)).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                // no (readable) settings yet: an empty dialog
                return new VaultLoginInfo();
            }
        }

        private static void SaveSettings(VaultLoginInfo info)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            using (FileStream stream = File.Create(SettingsFile))
            {
                new XmlSerializer(typeof(VaultLoginInfo)).Serialize(stream, info);
            }
        }

        /// <summary>Whether the kept settings ask for an automatic log in (and hold what it needs).</summary>
        public bool IsAutoLogIn()
        {
            return mAutoLogInBox.Checked && mServerBox.Text.Length != 0 && mVaultBox.Text.Length != 0 && mUserBox.Text.Length != 0;
        }

        /// <summary>
        /// Logs in with what the dialog holds; true when the server accepted it. A refusal is shown to
        /// the user only when asked (not for the automatic log in at start).
        /// </summary>
        public bool LogIn(bool showErrors)
        {
            VaultLoginInfo info = new VaultLoginInfo();
            info.ServerString = mServerBox.Text.Trim();
            info.Vault = mVaultBox.Text.Trim();
            info.Username = mUserBox.Text.Trim();
            info.Password = mPasswordBox.Text;
            info.Workspace = mWorkspaceBox.Text.Trim();
            info.AutoLogIn = mAutoLogInBox.Checked;
            try
            {
                VaultUtility.VaultService(mApplication).LogIn(info);
            }
            catch (Exception ex)
            {
                if (showErrors)
                {
                    MessageBox.Show(this, ExceptionParser.Instance.GetMessage(ex), Resources.IDS_LABEL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            SaveSettings(info);
            return true;
        }

        private void SetCollapsed(bool collapsed)
        {
            mIsCollapsed = collapsed;
            mOptionsPanel.Visible = !collapsed;
            mOptionsButton.Text = collapsed ? "Options >>" : "Options <<";
            ClientSize = new Size(360, collapsed ? 190 : 270);
        }

        private void mOptionsButton_Click(object sender, EventArgs e)
        {
            SetCollapsed(!mIsCollapsed);
        }

        private void mLogInButton_Click(object sender, EventArgs e)
        {
            // The dialog stays open after a refused log in, so the entries can be corrected.
            if (LogIn(true))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private Label AddLabel(Control parent, string name, string text, int y)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(12, y + 3);
            parent.Controls.Add(label);
            return label;
        }

        private TextBox AddTextBox(Control parent, string name, int y, int tabIndex)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(108, y);
            box.Size = new Size(240, 20);
            box.TabIndex = tabIndex;
            parent.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            mServerLabel = AddLabel(this, "mServerLabel", "Server:", 12);
            mServerBox = AddTextBox(this, "mServerBox", 12, 0);
            mVaultLabel = AddLabel(this, "mVaultLabel", "Vault:", 40);
            mVaultBox = AddTextBox(this, "mVaultBox", 40, 1);
            mUserLabel = AddLabel(this, "mUserLabel", "User name:", 68);
            mUserBox = AddTextBox(this, "mUserBox", 68, 2);
            mPasswordLabel = AddLabel(this, "mPasswordLabel", "Password:", 96);
            mPasswordBox = AddTextBox(this, "mPasswordBox", 96, 3);
            mPasswordBox.UseSystemPasswordChar = true;

            mOptionsPanel = new Panel();
            mOptionsPanel.Name = "mOptionsPanel";
            mOptionsPanel.Location = new Point(0, 124);
            mOptionsPanel.Size = new Size(360, 60);
            mWorkspaceLabel = AddLabel(mOptionsPanel, "mWorkspaceLabel", "Workspace:", 4);
            mWorkspaceBox = AddTextBox(mOptionsPanel, "mWorkspaceBox", 4, 4);
            mAutoLogInBox = new CheckBox();
            mAutoLogInBox.Name = "mAutoLogInBox";
            mAutoLogInBox.Text = "Log in automatically";
            mAutoLogInBox.Location = new Point(108, 32);
            mAutoLogInBox.Size = new Size(240, 20);
            mAutoLogInBox.TabIndex = 5;
            mOptionsPanel.Controls.Add(mAutoLogInBox);
            Controls.Add(mOptionsPanel);

            mOptionsButton = new Button();
            mOptionsButton.Name = "mOptionsButton";
            mOptionsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            mOptionsButton.Location = new Point(12, 152);
            mOptionsButton.Size = new Size(90, 23);
            mOptionsButton.TabIndex = 8;
            mOptionsButton.Click += new EventHandler(mOptionsButton_Click);

            mLogInButton = new Button();
            mLogInButton.Name = "mLogInButton";
            mLogInButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            mLogInButton.Location = new Point(192, 152);
            mLogInButton.Size = new Size(75, 23);
            mLogInButton.TabIndex = 6;
            mLogInButton.Text = Resources.IDS_LABEL_OK;
            mLogInButton.Click += new EventHandler(mLogInButton_Click);

            mCancelButton = new Button();
            mCancelButton.Name = "mCancelButton";
            mCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            mCancelButton.Location = new Point(273, 152);
            mCancelButton.Size = new Size(75, 23);
            mCancelButton.TabIndex = 7;
            mCancelButton.Text = Resources.IDS_LABEL_Cancel;
            mCancelButton.Click += new EventHandler(mCancelButton_Click);

            Controls.Add(mOptionsButton);
            Controls.Add(mLogInButton);
            Controls.Add(mCancelButton);
            AcceptButton = mLogInButton;
            CancelButton = mCancelButton;
            ClientSize = new Size(360, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Vault_32x32;
            Name = "VaultLoginDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.IDS_LABEL_Vault;
            ResumeLayout(false);
        }
    }
}
