using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Shows where a file is checked in to and asks for the check-in comment and what to do after:
    /// keep the file checked out, close it and delete the working copy, and whether to attach a
    /// visualization file.
    /// </summary>
    public class VaultCheckInDialog : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        private readonly Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        private Label mVaultPathLabel;
        private Label mVaultPathText;
        private Label mFileNameLabel;
        private Label mFileNameText;
        private Label mCommentsLabel;
        private TextBox mComments;
        private CheckBox mKeepCheckedOutBox;
        private CheckBox mCloseAndDeleteBox;
        private CheckBox mCreateAttachmentBox;
        private Button mOKButton;
        private Button mCancelButton;

        public VaultCheckInDialog(Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            mApplication = application;
            InitializeComponent();
        }

        /// <summary>The vault folder the file is checked in to.</summary>
        public string VaultPath
        {
            get { return mVaultPathText.Text; }
            set { mVaultPathText.Text = value; }
        }

        public string FileName
        {
            get { return mFileNameText.Text; }
            set { mFileNameText.Text = value; }
        }

        public string Comments
        {
            get { return mComments.Text; }
        }

        /// <summary>For a file without an open document, which has nothing to export an attachment from.</summary>
        public void DisableCreateAttachmentCheckBox()
        {
            mCreateAttachmentBox.Checked = false;
            mCreateAttachmentBox.Enabled = false;
        }

        public bool KeepFilesCheckedOut()
        {
            return mKeepCheckedOutBox.Checked;
        }

        public bool CloseFilesAndDeleteWorkingCopies()
        {
            return mCloseAndDeleteBox.Checked;
        }

        public bool CreateVisualizationAttachment()
        {
            return mCreateAttachmentBox.Checked;
        }

        // keeping the file checked out and deleting the working copy exclude each other
        private void mKeepCheckedOutBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mKeepCheckedOutBox.Checked)
                mCloseAndDeleteBox.Checked = false;
        }

        private void mCloseAndDeleteBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mCloseAndDeleteBox.Checked)
                mKeepCheckedOutBox.Checked = false;
        }

        private void mOKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private Label AddLabel(string name, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.AutoSize = true;
            label.MaximumSize = new Size(width, 0);
            label.Location = new Point(x, y);
            Controls.Add(label);
            return label;
        }

        private CheckBox AddCheckBox(string name, string text, int y, int tabIndex)
        {
            CheckBox box = new CheckBox();
            box.Name = name;
            box.Text = text;
            box.Location = new Point(12, y);
            box.Size = new Size(336, 20);
            box.TabIndex = tabIndex;
            Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            mVaultPathLabel = AddLabel("mVaultPathLabel", Resources.IDS_MSG_VaultFolder, 12, 12, 100);
            mVaultPathText = AddLabel("mVaultPathText", string.Empty, 118, 12, 230);
            mFileNameLabel = AddLabel("mFileNameLabel", Resources.IDS_LABEL_Files, 12, 32, 100);
            mFileNameText = AddLabel("mFileNameText", string.Empty, 118, 32, 230);
            mCommentsLabel = AddLabel("mCommentsLabel", Resources.IDS_LABEL_Comments, 12, 56, 100);

            mComments = new TextBox();
            mComments.Name = "mComments";
            mComments.Multiline = true;
            mComments.Location = new Point(12, 74);
            mComments.Size = new Size(336, 80);
            mComments.TabIndex = 0;
            Controls.Add(mComments);

            mKeepCheckedOutBox = AddCheckBox("mKeepCheckedOutBox", "Keep files checked out", 162, 1);
            mKeepCheckedOutBox.CheckedChanged += new EventHandler(mKeepCheckedOutBox_CheckedChanged);
            mCloseAndDeleteBox = AddCheckBox("mCloseAndDeleteBox", "Close files and delete working copies", 186, 2);
            mCloseAndDeleteBox.CheckedChanged += new EventHandler(mCloseAndDeleteBox_CheckedChanged);
            mCreateAttachmentBox = AddCheckBox("mCreateAttachmentBox", "Create visualization attachment", 210, 3);

            mOKButton = new Button();
            mOKButton.Name = "mOKButton";
            mOKButton.Location = new Point(192, 242);
            mOKButton.Size = new Size(75, 23);
            mOKButton.TabIndex = 4;
            mOKButton.Text = Resources.IDS_LABEL_OK;
            mOKButton.Click += new EventHandler(mOKButton_Click);
            Controls.Add(mOKButton);

            mCancelButton = new Button();
            mCancelButton.Name = "mCancelButton";
            mCancelButton.Location = new Point(273, 242);
            mCancelButton.Size = new Size(75, 23);
            mCancelButton.TabIndex = 5;
            mCancelButton.Text = Resources.IDS_LABEL_Cancel;
            mCancelButton.Click += new EventHandler(mCancelButton_Click);
            Controls.Add(mCancelButton);

            AcceptButton = mOKButton;
            CancelButton = mCancelButton;
            ClientSize = new Size(360, 277);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Vault_32x32;
            Name = "VaultCheckInDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Check In";
            ResumeLayout(false);
        }
    }
}
