using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System.Web.Services.Protocols;
using Autodesk.Connectivity.WebServices;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Components.Framework.Interfaces;
using Autodesk.Catalyst.Components.Framework.Objects;
using Drawing = System.Drawing;
using WinForms = System.Windows.Forms;
using Autodesk.Catalyst.UI.Controls.Dialog;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class VaultFileBrowser : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        private WinForms.TreeView m_vaultFolderTree;
        private WinForms.ListBox m_vaultFileListBox;
        private WinForms.Button m_CloseButton;
        private WinForms.Button OKButton;
        private WinForms.Label m_FolderTreeLabel;
        private WinForms.Label m_FileListLabel;
        private WinForms.TextBox m_Comments;
        private WinForms.Label m_CommentsText;

        private DocumentServiceWse m_docSvc = null;
        // the folder last selected: Mono drops the tree's selection with its window, which callers read after ShowDialog
        private Folder mSelectedFolder;
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        private string m_CommentsLines = string.Empty;
        private string mWorkspacepath = string.Empty;

        /// <summary>
        /// Constructor for Vault File Browser.
        /// </summary>
        /// <param name="application"></param>
        public VaultFileBrowser(Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            mApplication = application;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            m_vaultFolderTree.ImageList = new WinForms.ImageList();
            Drawing.Icon defaultIcon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.FolderIconDefault;
            Drawing.Icon openIcon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.FolderIconOpen;

            // Order matters. Index 0 is the normal folder icon and index 1 is the open icon, which
            // every node uses for its selected state.
            m_vaultFolderTree.ImageList.Images.Add(defaultIcon);
            m_vaultFolderTree.ImageList.Images.Add(openIcon);

            // get the vault document service so we can popluate the tree control
            m_docSvc = VaultUtility.VaultService(application).GetVaultService("VaultDocumentServiceIdentifier") as DocumentServiceWse;

            // Without the document service the tree stays empty.
            if (m_docSvc != null)
            {
                // get the "root" folder for the vault and create a tree node out of it
                Folder rootFolder = m_docSvc.GetFolderRoot();
                WinForms.TreeNode rootFolderTreeNode = new WinForms.TreeNode(rootFolder.FullName + "(" + VaultUtility.VaultService(application).LoginInfo.Vault + ")", 0, 1);

                // save the vault service folder object in the tag data of the node so we can reference it later
                rootFolderTreeNode.Tag = rootFolder;

                // add the folder to the root node
                m_vaultFolderTree.Nodes.Add(rootFolderTreeNode);

                // add any child folders to the root folder
                AddChildFolders(rootFolderTreeNode);
            }
        }

        public string Workspacepath
        {
            get { return mWorkspacepath; }
        }

        /// <summary>
        /// Function that goes and gets all the folders from the document service given a parent node.  
        /// </summary>
        /// <param name="parentNode">Will be a folder in the vault</param>
        private void AddChildFolders(WinForms.TreeNode parentNode)
        {
            //this is the folder associated with the passed in node - stored when node is created
            Folder parentFolder = (Folder)parentNode.Tag;

            // Only add nodes for children if not already loaded. Note: a super simple way to determine if the children nodes
            // are loaded is to compare the count. If the parent folder doesn't have any children or the same number in the tree
            // as the document service tells us then we know that everything has been loaded already. If not, the nodes just get cleared
            // and gets redetermined from the document services.
            if (parentFolder.NumClds == parentNode.Nodes.Count)
            {
                // Equal counts are taken as "already loaded", so a leaf folder (0 and 0) costs no
                // service call. A count mismatch drops the existing nodes and reloads them all.
                return;
            }
            else
            {
                parentNode.Nodes.Clear();
            }

            // The child folders of a folder can only be retrieved by supplying the folder ID, so each folder
            // that is looked at requires a separate round trip to the service.

            // gets all the child nodes for the given folder - not recursive, hence the false parameter
            Folder[] childFolders = (m_docSvc).GetFoldersByParentId(parentFolder.Id, false);

            // iterate through all the children and add them to the tree node
            foreach (Folder childFolder in childFolders)
            {
                // create new tree node and set its image index's for different states
                WinForms.TreeNode newTreeNode = new WinForms.TreeNode(childFolder.Name, 0, 1);

                // assign the vault folder object as the tag so we can reference it later when a new folder is selected from the list
                newTreeNode.Tag = childFolder;
                parentNode.Nodes.Add(newTreeNode);
            }
        }

        public void CommentsBoxVisibility(bool show)
        {
            // This changes Enabled rather than Visible, so the box stays visible. Its enabled
            // state also decides whether selecting a file loads the file's comment.
            m_Comments.Enabled = show;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VaultFileBrowser));
            this.m_vaultFolderTree = new System.Windows.Forms.TreeView();
            this.m_vaultFileListBox = new System.Windows.Forms.ListBox();
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.m_FolderTreeLabel = new System.Windows.Forms.Label();
            this.m_FileListLabel = new System.Windows.Forms.Label();
            this.m_Comments = new System.Windows.Forms.TextBox();
            this.m_CommentsText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_vaultFolderTree
            // 
            this.m_vaultFolderTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_vaultFolderTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.Normal;
            this.m_vaultFolderTree.Location = new System.Drawing.Point(12, 49);
            this.m_vaultFolderTree.Name = "m_vaultFolderTree";
            this.m_vaultFolderTree.Size = new System.Drawing.Size(232, 324);
            this.m_vaultFolderTree.TabIndex = 0;
            this.m_vaultFolderTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.vaultFolderTree_BeforeExpand);
            this.m_vaultFolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.vaultFolderTree_AfterSelect);
            // 
            // m_vaultFileListBox
            // 
            this.m_vaultFileListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_vaultFileListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_vaultFileListBox.Location = new System.Drawing.Point(250, 49);
            this.m_vaultFileListBox.Name = "m_vaultFileListBox";
            this.m_vaultFileListBox.Size = new System.Drawing.Size(323, 147);
            this.m_vaultFileListBox.TabIndex = 1;
            this.m_vaultFileListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_vaultFileListBox_MouseDoubleClick);
            this.m_vaultFileListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.m_vaultFileListBox_DrawItem);
            this.m_vaultFileListBox.SelectedIndexChanged += new System.EventHandler(this.vaultFileListBox_SelectedIndexChanged);
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(473, 350);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
            this.m_CloseButton.TabIndex = 8;
            this.m_CloseButton.Text = Properties.Resources.IDS_LABEL_Cancel;
            this.m_CloseButton.UseVisualStyleBackColor = true;
            this.m_CloseButton.Click += new System.EventHandler(this.m_CloseButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(377, 350);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 8;
            this.OKButton.Text = Properties.Resources.IDS_LABEL_OK;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_FolderTreeLabel
            // 
            this.m_FolderTreeLabel.AutoSize = true;
            this.m_FolderTreeLabel.Location = new System.Drawing.Point(13, 30);
            this.m_FolderTreeLabel.Name = "m_FolderTreeLabel";
            this.m_FolderTreeLabel.Size = new System.Drawing.Size(41, 13);
            this.m_FolderTreeLabel.TabIndex = 9;
            this.m_FolderTreeLabel.Text = Properties.Resources.IDS_LABEL_Folders;
            // 
            // m_FileListLabel
            // 
            this.m_FileListLabel.AutoSize = true;
            this.m_FileListLabel.Location = new System.Drawing.Point(247, 30);
            this.m_FileListLabel.Name = "m_FileListLabel";
            this.m_FileListLabel.Size = new System.Drawing.Size(28, 13);
            this.m_FileListLabel.TabIndex = 9;
            this.m_FileListLabel.Text = Properties.Resources.IDS_LABEL_Files;
            // 
            // m_Comments
            // 
            this.m_Comments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Comments.Location = new System.Drawing.Point(250, 235);
            this.m_Comments.Multiline = true;
            this.m_Comments.Name = "m_Comments";
            this.m_Comments.Size = new System.Drawing.Size(323, 93);
            this.m_Comments.TabIndex = 10;
            this.m_Comments.Text = Properties.Resources.IDS_MSG_Test;
            // 
            // m_CommentsText
            // 
            this.m_CommentsText.AutoSize = true;
            this.m_CommentsText.Location = new System.Drawing.Point(250, 219);
            this.m_CommentsText.Name = "m_CommentsText";
            this.m_CommentsText.Size = new System.Drawing.Size(56, 13);
            this.m_CommentsText.TabIndex = 9;
            this.m_CommentsText.Text = Properties.Resources.IDS_LABEL_Comments;
            // 
            // VaultFileBrowser
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(585, 396);
            this.Controls.Add(this.m_Comments);
            this.Controls.Add(this.m_CommentsText);
            this.Controls.Add(this.m_FileListLabel);
            this.Controls.Add(this.m_FolderTreeLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.m_CloseButton);
            this.Controls.Add(this.m_vaultFileListBox);
            this.Controls.Add(this.m_vaultFolderTree);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Vault_32x32;
            this.MinimumSize = new System.Drawing.Size(590, 430);
            this.Name = "VaultFileBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.IDS_LABEL_Vault_File_Browser;
            this.Load += new System.EventHandler(this.VaultFileBrowser_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Loads children one level ahead, for the folders just revealed. A TreeView only shows the
        /// expand glyph on nodes that already have child nodes, so each visible folder needs its
        /// children before the user can expand it.
        /// </summary>
        private void vaultFolderTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // loop through the tree nodes for the "expanding" node (which will be a vault folder) and load their child folders
            m_vaultFolderTree.BeginUpdate();
            foreach (WinForms.TreeNode folderNode in e.Node.Nodes)
            {
                // add any child folders to the the folders return from the VDS.
                AddChildFolders(folderNode);
            }
            m_vaultFolderTree.EndUpdate();
        }

        private void vaultFolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            mSelectedFolder = (Folder)e.Node.Tag;
            UpdateVaultFileListBox();
        }

        private void ClearAllNodesColor(WinForms.TreeNode treeNode)
        {
            treeNode.BackColor = Color.White;
            treeNode.ForeColor = Color.Black;
            foreach (WinForms.TreeNode node in treeNode.Nodes)
            {
                ClearAllNodesColor(node);
                node.BackColor = Color.White;
                node.ForeColor = Color.Black;
            }
        }

        private void UpdateVaultFileListBox()
        {
            m_vaultFileListBox.BeginUpdate();

            // Resets the highlight left by vaultFileListBox_SelectedIndexChanged, starting from
            // the tree's top visible node.
            ClearAllNodesColor(m_vaultFolderTree.TopNode);

            m_vaultFileListBox.Items.Clear();

            // OK stays disabled until a file is picked in the new list.
            OKButton.Enabled = false;
            m_Comments.Text = string.Empty;

            WinForms.TreeNode selectedTreeNode = m_vaultFolderTree.SelectedNode;

            if (selectedTreeNode != null)
            {
                Folder selectedFolder = (Folder)selectedTreeNode.Tag;

                // gets the list of files for the specified folder using the service filter
                File[] files = m_docSvc.GetLatestFilesByFolderId(selectedFolder.Id, false);

                if ((files != null) && (files.Length > 0))
                {
                    foreach (File file in files)
                    {
                        VaultListBoxFileItem newItem = new VaultListBoxFileItem(file);
                        // The extension check ignores case, so "A.DWG" is listed too. A folder
                        // that has only non-dwg files gives an empty list, not the "no files"
                        // entry.
                        if (string.Equals(System.IO.Path.GetExtension(file.Name), ".dwg", StringComparison.OrdinalIgnoreCase))
                            m_vaultFileListBox.Items.Add(newItem);
                    }
                    m_vaultFileListBox.SelectionMode = SelectionMode.One;
                }
                else
                {
                    // With no selectable items, the placeholder string can never become
                    // SelectedItem. GetSelectedFile relies on that for its cast.
                    m_vaultFileListBox.SelectionMode = SelectionMode.None;
                    m_vaultFileListBox.Items.Add(Properties.Resources.IDS_LABEL_NoFiles);
                }
            }
            m_vaultFileListBox.EndUpdate();
        }

        private void vaultFileListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            WinForms.TreeNode selectedTreeNode = m_vaultFolderTree.SelectedNode;

            if (selectedTreeNode != null)
            {
                File selectedFile = GetSelectedFile();

                if (selectedFile != null)
                {
                    // A disabled comments box shows the file's stored comment. An enabled one
                    // keeps what the user typed.
                    if (!m_Comments.Enabled)
                        m_Comments.Text = selectedFile.Comm;
                    OKButton.Enabled = true;
                }

                // Change color of folder that is selected
                selectedTreeNode.BackColor = Color.DodgerBlue;
                // This highlight stays until UpdateVaultFileListBox resets the tree colours.
                selectedTreeNode.ForeColor = Color.White;
            }
        }

        public File GetSelectedFile()
        {
            if (m_vaultFileListBox.SelectedIndex >= 0)
            {
                VaultListBoxFileItem selectedItem = (VaultListBoxFileItem)m_vaultFileListBox.SelectedItem;
                return selectedItem.File;
            }

            return null;
        }

        public void SetSelectedFile(File file)
        {
            if (file == null)
                return;

            string filename = file.Name;
            int index = -1;
            // Clearing first means an empty name or a name with no match leaves nothing selected.
            m_vaultFileListBox.ClearSelected();

            if (filename.Length <= 0)
            {
                return;
            }

            do
            {
                // FindString matches a case-insensitive prefix, starting after index and wrapping
                // to the top. With a single match, the second search returns the same index and
                // the method returns. If nothing matches, the selection stays cleared.
                index = m_vaultFileListBox.FindString(filename, index);

                if (index != -1)
                {
                    if (m_vaultFileListBox.SelectedIndices.Count > 0 && index == m_vaultFileListBox.SelectedIndices[0])
                    {
                        // this one is already selected
                        return;
                    }
                    else
                    {
                        m_vaultFileListBox.SetSelected(index, true);
                    }
                }
            }
            while (index != -1);
        }

        public Folder GetSelectedFolder()
        {
            WinForms.TreeNode selectedTreeNode = m_vaultFolderTree.SelectedNode;

            if (selectedTreeNode != null)
            {
                return (Folder)selectedTreeNode.Tag;
            }

            return mSelectedFolder;
        }

        /// <summary>
        /// Selects the folder's node (its files fill the list), loading the branches on the way down
        /// from the root by the folder's path.
        /// </summary>
        public void SelectFolder(Folder folder)
        {
            if (m_vaultFolderTree.Nodes.Count == 0)
                return;

            WinForms.TreeNode node = m_vaultFolderTree.Nodes[0];
            foreach (string name in folder.FullName.TrimStart('$').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                AddChildFolders(node);
                WinForms.TreeNode child = null;
                foreach (WinForms.TreeNode candidate in node.Nodes)
                {
                    if (string.Equals(((Folder)candidate.Tag).Name, name, StringComparison.OrdinalIgnoreCase))
                        child = candidate;
                }
                if (child == null)
                    return;
                node = child;
            }
            m_vaultFolderTree.SelectedNode = node;
        }

        public string GetComments()
        {
            return m_CommentsLines;
        }

        private void m_vaultFileListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when the control paints with no items.
            if (e.Index < 0)
                return;

            Brush fontBrush = Brushes.Black;

            // Only file items carry a checked-out state. Any other item returns after the
            // background is painted.
            if (!(m_vaultFileListBox.Items[e.Index] is VaultListBoxFileItem))
                return;

            // Change the color of the font if the item is checked out
            VaultListBoxFileItem listItem = (VaultListBoxFileItem)m_vaultFileListBox.Items[e.Index];
            if (listItem.File.CheckedOut)
                fontBrush = Brushes.Blue;

            // get the line height of the list box items
            m_vaultFileListBox.ItemHeight = (int)e.Graphics.DpiY / 6;

            // Draw the item:
            e.Graphics.DrawString(((WinForms.ListBox)sender).Items[e.Index].ToString(),
                e.Font, fontBrush, e.Bounds, StringFormat.GenericDefault);

            e.DrawFocusRectangle();
        }

        private void m_vaultFileListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_vaultFileListBox.SelectedItem != null)
            {
                // Double-click acts as OK, but only when an item is selected.
                m_OKButton_Click(sender, e);
            }
        }

        private void m_CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Comments and path are captured only on OK. After Cancel, GetComments and
            // Workspacepath keep their earlier values, which are empty on first use.
            m_CommentsLines = m_Comments.Text;
            // FullPath joins node texts, so it starts with the root text including the vault name
            // in brackets, e.g. "Root(VaultA)\Sub\Folder". A node is always selected here, because
            // OK is only enabled after a file was picked from a folder.
            mWorkspacepath = m_vaultFolderTree.SelectedNode.FullPath;
            this.Close();
        }

        private void VaultFileBrowser_Load(object sender, EventArgs e)
        {
            // Centres the dialog on the MDI parent, replacing the designer's CenterParent. For
            // example, a parent at (100, 50) sized 1200x800 with a 590x430 dialog gives X = 100 +
            // 600 - 295 = 405 and Y = 50 + 400 - 215 = 235.
            Point point = mApplication.MDIParent.Location;
            point.X = point.X + (mApplication.MDIParent.Size.Width / 2);
            point.X -= Width / 2;

            point.Y = point.Y + (mApplication.MDIParent.Size.Height / 2);
            point.Y -= Height / 2;
            Location = point;

            // ok button starts disabled until the user selects a file
            OKButton.Enabled = false;
            // Removes the designer text so the box starts empty.
            m_Comments.Text = string.Empty;
        }
    }

    public class DocumentServiceWse : DocumentService
    {
        /// <summary>
        /// Retries the call exactly once, and only when the service reports error code "300". Any
        /// other error is rethrown at once with its stack intact.
        /// </summary>
        protected new object[] Invoke(string methodName, object[] parameters)
        {
            string sErrorCode;

            try
            {
                return base.Invoke(methodName, parameters);
            }
            catch (Exception e)
            {
                sErrorCode = VaultExceptionHandler.GetErrorCodeString(e);
                if (sErrorCode != "300")
                {
                    throw;
                }
            }

            // Second attempt with the same parameters. If it fails too, that exception reaches the
            // caller unchanged.
            try
            {
                return base.Invoke(methodName, parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
