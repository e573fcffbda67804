/*
 * Shows a modal tree of vault folders so the user can pick a location, and turns that pick into a
 * local workspace path. The tree is filled lazily from the document service: each node's Tag holds
 * its Folder, and subfolders are fetched one level ahead when a node expands. The selected folder
 * is tracked both in the tree and in a cached field, and callers read Workspacepath or
 * GetSelectedFolder once the dialog closes. Creating a folder asks for a name, adds it under the
 * selected folder, rebuilds the tree from the root and selects the new node.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Autodesk.Catalyst.Freeway.Browser;
using Autodesk.Catalyst.Freeway.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.Catalyst.UI.Controls.Dialog;





namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
	// ========================================================================================
	public class VaultLocationSelector : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
	{
		private Autodesk.Catalyst.Components.Framework.Objects.Application	mApplication;
		private System.Windows.Forms.TreeView m_vaultFolderTree;
		private System.Windows.Forms.Button m_CloseButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label m_FolderTreeLabel;
		private System.Windows.Forms.Button mNewFolderButton;
		private DocumentServiceWse m_docSvc;
		// the folder last selected: Mono drops the tree's selection with its window, which callers read after ShowDialog
		private Autodesk.Connectivity.WebServices.Folder mSelectedFolder;
		/// <summary>
		/// Set only by the OK button, so it stays empty after Cancel.
		/// </summary>
		private string mWorkspacepath = String.Empty;
		/// <summary>
		/// Kept so the root label can be reused when the tree is rebuilt after a new folder is
		/// added.
		/// </summary>
		private string mRootFolderName = String.Empty;
				
		// ========================================================================================
		public VaultLocationSelector( Autodesk.Catalyst.Components.Framework.Objects.Application application )
		{
			InitializeComponent();
			mApplication = application;
			TreeNode rootNode;
			// Image 0 is the closed folder and image 1 the open one; every node passes 1 as its
			// selected image.
			m_vaultFolderTree.ImageList = new ImageList();
			Icon fileIconDefault = Autodesk.Catalyst.Freeway.Properties.FreewayResource.FolderIconDefault;
			Icon fileIconOpen = Autodesk.Catalyst.Freeway.Properties.FreewayResource.FolderIconOpen;
			m_vaultFolderTree.ImageList.Images.Add(fileIconDefault);
			m_vaultFolderTree.ImageList.Images.Add(fileIconOpen);

			// If the service is missing or is not a DocumentServiceWse, the tree stays empty.
			m_docSvc = (VaultUtility.VaultService(mApplication).GetVaultService("VaultDocumentServiceIdentifier")) as DocumentServiceWse;
			if (m_docSvc != null)
			{
				Folder rootFolder = m_docSvc.GetFolderRoot();
				if (rootFolder != null)
				{
					// The root label appends the vault name in parentheses; the OK button drops
					// this first path segment.
					mRootFolderName = rootFolder.FullName + "(" + VaultUtility.VaultService(mApplication).LoginInfo.Vault + ")";
					rootNode = new TreeNode(mRootFolderName, 0, 1);
					rootNode.Tag = rootFolder;
					m_vaultFolderTree.Nodes.Add(rootNode);
					AddChildFolders(rootNode);
				}
			}
		}

		// ========================================================================================
		public string Workspacepath
		{
			get { return mWorkspacepath; }
		}

		// ========================================================================================
		private void AddChildFolders(TreeNode parentNode)
		{
			var parentFolder = (Folder)(parentNode.Tag);
			// Serves as the loaded check: NumClds 3 with 3 child nodes returns without a service
			// call, while NumClds 3 with 0 nodes fetches. A folder with NumClds 0 and no nodes
			// also returns here.
			if (parentFolder.NumClds == parentNode.Nodes.Count)
				return;

			// Clearing first keeps a partial child list from being doubled by the fetch.
			parentNode.Nodes.Clear();
			var folders = m_docSvc.GetFoldersByParentId(parentFolder.Id, false);
			foreach (var folder in folders)
			{
				var folderNode = new TreeNode(folder.Name, 0, 1);
				folderNode.Tag = folder;
				// Name is set so GetSelectedNode can match a parent by folder name.
				folderNode.Name = folder.Name;
				parentNode.Nodes.Add(folderNode);
			}
		}

		// ========================================================================================
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		// ========================================================================================
		private void InitializeComponent()
		{
			Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Vault_32x32;
			m_vaultFolderTree = new System.Windows.Forms.TreeView();
			m_CloseButton = new System.Windows.Forms.Button();
			OKButton = new System.Windows.Forms.Button();
			m_FolderTreeLabel = new System.Windows.Forms.Label();
			mNewFolderButton = new System.Windows.Forms.Button();
			SuspendLayout();			
			// 
			// m_vaultFolderTree
			// 
			this.m_vaultFolderTree.Anchor = ((System.Windows.Forms.AnchorStyles)		(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_vaultFolderTree.Location = new System.Drawing.Point(12, 49);
			this.m_vaultFolderTree.Name = "m_vaultFolderTree";
			this.m_vaultFolderTree.Size = new System.Drawing.Size(358,286);
			this.m_vaultFolderTree.TabIndex = 0;
			this.m_vaultFolderTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.vaultFolderTree_BeforeExpand);
			this.m_vaultFolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.vaultFolderTree_AfterSelect);
			// 
			// m_CloseButton
			// 
			this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.m_CloseButton.Location = new System.Drawing.Point(292, 353);
			this.m_CloseButton.Name = "m_CloseButton";
			this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
			this.m_CloseButton.TabIndex = 8;
			this.m_CloseButton.Text = Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_LABEL_Cancel;
			this.m_CloseButton.UseVisualStyleBackColor = true;
			this.m_CloseButton.Click += new System.EventHandler(this.m_CloseButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.OKButton.Location = new System.Drawing.Point(197, 353);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 8;
			this.OKButton.Text = Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_LABEL_OK;
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_FolderTreeLabel
			// 
			this.m_FolderTreeLabel.AutoSize = true;
			this.m_FolderTreeLabel.Location = new System.Drawing.Point(13, 19);
			this.m_FolderTreeLabel.Name = "m_FolderTreeLabel";
			this.m_FolderTreeLabel.Size = new System.Drawing.Size(108, 13);
			this.m_FolderTreeLabel.TabIndex = 9;
			this.m_FolderTreeLabel.Text = Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_MSG_VaultFolder;
			// 
			// mNewFolderButton
			// 
			this.mNewFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.mNewFolderButton.Location = new System.Drawing.Point(12, 353);
			this.mNewFolderButton.Name = "mNewFolderButton";
			this.mNewFolderButton.Size = new System.Drawing.Size(75, 23);
			this.mNewFolderButton.TabIndex = 10;
			this.mNewFolderButton.Text = Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_MSG_NewFolder;
			this.mNewFolderButton.UseVisualStyleBackColor = true;
			this.mNewFolderButton.Click += new System.EventHandler(this.mNewFolderButton_Click);
			// 
			// VaultLocationSelector
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_CloseButton;
			this.ClientSize = new System.Drawing.Size(382, 396);
			this.Controls.Add(this.mNewFolderButton);
			this.Controls.Add(this.m_FolderTreeLabel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.m_CloseButton);
			this.Controls.Add(this.m_vaultFolderTree);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(390, 430);
			this.Name = "VaultLocationSelector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.Text = Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources.IDS_MSG_VaultLocation;
			this.Load += new System.EventHandler(VaultLocationSelector_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// ========================================================================================
		private void vaultFolderTree_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			m_vaultFolderTree.BeginUpdate();
			// Loads the subfolders of each child, one level below the node being expanded, so
			// those children show an expand marker when they have subfolders; BeginUpdate holds
			// redraw until all are added.
			foreach(TreeNode child in e.Node.Nodes)
			{
				AddChildFolders(child);
			}
			m_vaultFolderTree.EndUpdate();
		}

		// ========================================================================================
		private void vaultFolderTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			mSelectedFolder = (Autodesk.Connectivity.WebServices.Folder)e.Node.Tag;
			
			// Resets colours from TopNode downward before painting the new selection, so only one
			// node stays highlighted.
			ClearAllNodesColor(m_vaultFolderTree.TopNode);
			if(m_vaultFolderTree.SelectedNode != null)
			{
				m_vaultFolderTree.SelectedNode.BackColor = System.Drawing.Color.DodgerBlue;
				m_vaultFolderTree.SelectedNode.ForeColor = System.Drawing.Color.White;
			}
		}

		// ========================================================================================
		private void ClearAllNodesColor(TreeNode treeNode)
		{
			treeNode.BackColor = System.Drawing.Color.White;
			treeNode.ForeColor = System.Drawing.Color.Black;
			foreach (TreeNode child in treeNode.Nodes)
			{
				ClearAllNodesColor(child);
				child.BackColor = System.Drawing.Color.White;
				child.ForeColor = System.Drawing.Color.Black;
			}
		}
		
		// ========================================================================================
		private void vaultFileListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_vaultFolderTree.SelectedNode != null)
			{
				m_vaultFolderTree.SelectedNode.BackColor = System.Drawing.Color.DodgerBlue;
				m_vaultFolderTree.SelectedNode.ForeColor = System.Drawing.Color.White;
			}
		}
			
		// ========================================================================================
		public Autodesk.Connectivity.WebServices.Folder GetSelectedFolder()
		{
			// The live tree selection wins; the cached folder is returned when the tree has no
			// selected node.
			TreeNode node = m_vaultFolderTree.SelectedNode;
			if(node != null)
			{
				return (Autodesk.Connectivity.WebServices.Folder)node.Tag;
			}
			return mSelectedFolder;
		}
	
		// ========================================================================================
		private void m_CloseButton_Click(object sender, System.EventArgs e)
		{			
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		// ========================================================================================
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			string defWorkspacePath = VaultUtility.VaultService(mApplication).Workspacepath;
			string currentFolderPath = String.Empty;
			// With no selection the path is empty, so the default workspace path is used
			// unchanged.
			string strVaultPath = m_vaultFolderTree.SelectedNode != null ? m_vaultFolderTree.SelectedNode.FullPath : String.Empty;
			string[] strVaultPathSplít = strVaultPath.Split(Path.DirectorySeparatorChar);
			// Skips segment 0, the root label, and rejoins the rest with a trailing separator:
			// "Root\A\B" gives "A\B\", which is appended to the default workspace path.
			for(int index = 0; index < strVaultPathSplít.Length; index++)
			{
				if(index != 0)
				{
					currentFolderPath = currentFolderPath + strVaultPathSplít[index] + Path.DirectorySeparatorChar;
				}
			}
			defWorkspacePath = defWorkspacePath + currentFolderPath;
			mWorkspacepath = defWorkspacePath;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		// ========================================================================================
		private void mNewFolderButton_Click(object sender, EventArgs e)
		{
			Autodesk.Connectivity.WebServices.Folder selectedFolder = GetSelectedFolder();
			NewFolderDialog folderDialog = new NewFolderDialog();
			DialogResult result = folderDialog.ShowDialog();
			Autodesk.Connectivity.WebServices.Folder newFolder = null;
			if(DialogResult.OK == result)
			{
				string folderName = folderDialog.GetFolderName();
				folderName = folderName.Trim();
				// AddFolder returns null on any failure, in which case the tree is left as it was.
				newFolder = AddFolder(selectedFolder, folderName);
			}

			if (newFolder != null)
			{
				// Rebuilds from the root because the new folder changes the child count of its
				// parent, and the loaded check in AddChildFolders compares that count.
				m_vaultFolderTree.Nodes.Clear();
				TreeNode rootNode = null;
				m_docSvc = (VaultUtility.VaultService(mApplication).GetVaultService("VaultDocumentServiceIdentifier")) as DocumentServiceWse;
				if (m_docSvc != null)
				{
					Folder rootFolder = m_docSvc.GetFolderRoot();
					rootNode = new TreeNode(mRootFolderName, 0, 1);
					rootNode.Tag = rootFolder;
					rootNode.Name = rootFolder.Name;
					m_vaultFolderTree.Nodes.Add(rootNode);
					AddChildFolders(rootNode);
				}
				// Walks the fresh tree to reselect the new folder under the folder that was
				// selected.
				GetSelectedNode(rootNode, newFolder, selectedFolder);
			}
		}

		// ========================================================================================
		private void GetSelectedNode(TreeNode parentNode, Autodesk.Connectivity.WebServices.Folder newFolder, Autodesk.Connectivity.WebServices.Folder selectedFolder)
		{
			// Recurses depth-first, loading each visited node's subfolders from the service, and
			// selects a node whose text equals the new folder's name when its parent's Name equals
			// the selected folder's name; because the match is by name, an identically named
			// folder elsewhere can match.
			foreach (TreeNode node in parentNode.Nodes)
			{
				AddChildFolders(node);
				if (parentNode.Name == selectedFolder.Name && node.Text == newFolder.Name)
				{
					m_vaultFolderTree.SelectedNode = node;
					m_vaultFolderTree.SelectedNode.BackColor = System.Drawing.Color.DodgerBlue;
					m_vaultFolderTree.SelectedNode.ForeColor = System.Drawing.Color.White;
					break;
				}
				GetSelectedNode(node, newFolder, selectedFolder);
			}
		}
			
		// ========================================================================================
		private void VaultLocationSelector_Load(object sender, System.EventArgs e)
		{
			// Centres the dialog over the main window: a parent at (100,50) sized 1000x800 with a
			// 390x430 dialog gives X = 100+500-195 = 405 and Y = 50+400-215 = 235.
			Point referenceP = mApplication.MDIParent.Location;
			referenceP.X = (referenceP.X + ((mApplication.MDIParent.Size.Width) / 2));
			referenceP.X -= (this.Width / 2);
			referenceP.Y = (referenceP.Y + ((mApplication.MDIParent.Size.Height) / 2));
			referenceP.Y -= (this.Height / 2);
			this.Location = referenceP;
		}

		// ========================================================================================
		private Autodesk.Connectivity.WebServices.Folder AddFolder(Autodesk.Connectivity.WebServices.Folder selectedFolder, string folderName)
		{
			Autodesk.Connectivity.WebServices.Folder newFolder = null;
			DocumentServiceWse vaultService = (VaultUtility.VaultService(mApplication).GetVaultService("VaultDocumentServiceIdentifier")) as DocumentServiceWse;
			try
			{
				// Any exception, including one from a null selectedFolder or service, is caught
				// and leaves the result null.
				newFolder = vaultService.AddFolder(folderName, selectedFolder.Id, false);
			}
			catch (Exception) { }
			return newFolder;
		}
	}

}
