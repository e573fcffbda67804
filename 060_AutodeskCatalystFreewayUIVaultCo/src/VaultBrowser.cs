/*
 * A docked panel that lists the open DWG documents with an icon showing each one's vault status,
 * and offers activate, check-out, check-in, refresh and undo check-out from a right-click menu. A
 * static table of status bitmaps fills the tree's image list, and GetImageIdFromStatus turns each
 * document's vault status into an index in that list. The list is rebuilt from the application's
 * documents whenever the vault service raises an event or the refresh button is clicked. Each
 * check-out, check-in, refresh and undo check-out action activates the selected document and then
 * runs the matching application command by its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class VaultBrowser
        : System.Windows.Forms.UserControl
    {
        #region Constructor and Destructor
        /// <summary>
        /// Disposes the designer container when there is one, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a toolstrip holding the vault name label and refresh button, above a tree that
        /// fills the rest of the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VaultBrowser));
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.VaultServerDatabaseLabel = new System.Windows.Forms.ToolStripLabel();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.VaultBrowserOpenFiles = new System.Windows.Forms.TreeView();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VaultServerDatabaseLabel,
            this.RefreshButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(214, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // VaultServerDatabaseLabel
            // 
            this.VaultServerDatabaseLabel.Font = Autodesk.Catalyst.Components.Core.Utility.FontUtility.CreateFont("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.VaultServerDatabaseLabel.Name = "VaultServerDatabaseLabel";
            this.VaultServerDatabaseLabel.Size = new System.Drawing.Size(93, 22);
            this.VaultServerDatabaseLabel.Text = "toolStripLabel2";
            // 
            // RefreshButton
            // 
            this.RefreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("RefreshButton.Image")));
            this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(23, 22);
            this.RefreshButton.Text = "toolStripButton1";
            this.RefreshButton.ToolTipText = "Refresh";
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // VaultBrowserOpenFiles
            // 
            this.VaultBrowserOpenFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VaultBrowserOpenFiles.Font = Autodesk.Catalyst.Components.Core.Utility.FontUtility.CreateFont("Segoe UI", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.VaultBrowserOpenFiles.HideSelection = false;
            this.VaultBrowserOpenFiles.Location = new System.Drawing.Point(0, 25);
            this.VaultBrowserOpenFiles.Name = "VaultBrowserOpenFiles";
            this.VaultBrowserOpenFiles.Size = new System.Drawing.Size(214, 229);
            this.VaultBrowserOpenFiles.TabIndex = 4;
            this.VaultBrowserOpenFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VaultBrowserOpenFiles_MouseDown);
            // 
            // VaultBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.VaultBrowserOpenFiles);
            this.Controls.Add(this.toolStrip1);
            this.Name = "VaultBrowser";
            this.Size = new System.Drawing.Size(214, 254);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        // Maps each open document to its tree node
        private Dictionary<Document, TreeNode> mFileTreeNodeDictionary = new Dictionary<Document, TreeNode>();
        
        /// <summary>
        /// Fills the shared bitmap table once, before any instance is built. The field initializer
        /// at the end of the class runs before this body. It adds thirteen entries in this order:
        /// Folder, FolderSelected, CheckedOut, then ten document status icons.
        /// </summary>
        static VaultBrowser()
        {
            mStatusToBitmap["Folder"] = FreewayResource.FolderIconDefault.ToBitmap();
            mStatusToBitmap["FolderSelected"] = FreewayResource.FolderIconOpen.ToBitmap();
            mStatusToBitmap["CheckedOut"] = FreewayResource.DocumentCheckOut;
            mStatusToBitmap["DocumentUnknown_QuestionMark"] = FreewayResource.DocumentUnknown_QuestionMark;
            mStatusToBitmap["DocumentLatest_EmptyCircle"] = FreewayResource.DocumentLatest_EmptyCircle;
            mStatusToBitmap["DocumentLocalFileChanged_GreenCircle"] = FreewayResource.DocumentLocalFileChanged_GreenCircle;
            mStatusToBitmap["DocumentOutOfDate_RedCircle"] = FreewayResource.DocumentOutOfDate_RedCircle;
            mStatusToBitmap["DocumentLatestChecked_BlueTick"] = FreewayResource.DocumentLatestChecked_BlueTick;
            mStatusToBitmap["DocumentLocalChanged_GreenCircleTick"] = FreewayResource.DocumentLocalChanged_GreenCircleTick;
            mStatusToBitmap["DocumentPromote_RedCircleTick"] = FreewayResource.DocumentPromote_RedCircleTick;
            mStatusToBitmap["DocumentCheckedBySomeone_BlueCross"] = FreewayResource.DocumentCheckedBySomeone_BlueCross;
            mStatusToBitmap["DocumentSomeoneChecked_GreenCircleCross"] = FreewayResource.DocumentSomeoneChecked_GreenCircleCross;
            mStatusToBitmap["DocumentSomeoneCheckedEarlier_RedCircleCross"] = FreewayResource.DocumentSomeoneCheckedEarlier_RedCircleCross;
        }

        /// <summary>
        /// Returns an image index, assuming the list holds the bitmaps in the order the static
        /// constructor adds them. Indexes 0 and 1 are the folder icons, so Checkedout maps to 2 and
        /// SomeoneCheckedEarlier_RedCircleCross to 12. Any status not listed falls back to 3, the
        /// question-mark icon, the same as Unknown_QuestionMark.
        /// </summary>
        private int GetImageIdFromStatus(Document doc)
        {
            // Status is looked up by the document's file path on every call, so each rebuild
            // queries the vault once per DWG document.
            VaultDocumentStatus status = VaultUtility.GetVaultFileStatus(mApplication, doc.Storage.Filename);

            switch (status)
            {
                case VaultDocumentStatus.Checkedout:
                    return 2;
                case VaultDocumentStatus.Unknown_QuestionMark:
                    return 3;
                case VaultDocumentStatus.Latest_EmptyCircle:
                    return 4;
                case VaultDocumentStatus.LocalFileChanged_GreenCircle:
                    return 5;
                case VaultDocumentStatus.OutOfDate_RedCircle:
                    return 6;
                case VaultDocumentStatus.LatestChecked_BlueTick:
                    return 7;
                case VaultDocumentStatus.LocalChanged_GreenCircleTick:
                    return 8;
                case VaultDocumentStatus.Promote_RedCircleTick:
                    return 9;
                case VaultDocumentStatus.CheckedBySomeone_BlueCross:
                    return 10;
                case VaultDocumentStatus.SomeoneChecked_GreenCircleCross:
                    return 11;
                case VaultDocumentStatus.SomeoneCheckedEarlier_RedCircleCross:
                    return 12;
                default:
                    return 3;
            }
        }

        public VaultBrowser(Autodesk.Catalyst.Components.Framework.Objects.Application app, VaultLoginInfo info)
        {
            InitializeComponent();
            mApplication = app;
            mLoginInfo = info;
            // The toolbar label shows the vault name from the login info.
            VaultServerDatabaseLabel.Text = mLoginInfo.Vault;
            // One image is added per bitmap, in the dictionary's enumeration order.
            // GetImageIdFromStatus depends on that order.
            VaultBrowserOpenFiles.ImageList = new System.Windows.Forms.ImageList();
            foreach (var bmp in mStatusToBitmap.Values)
            {
                VaultBrowserOpenFiles.ImageList.Images.Add(bmp);
            }

            // The `as` cast gives null if the registered service is not a DocumentServiceWse.
            mDocService = VaultUtility.VaultService(app).GetVaultService("VaultDocumentServiceIdentifier") as DocumentServiceWse;
            // Subscribes to every vault event, and each one rebuilds the whole list.
            VaultUtility.VaultService(app).OnVaultEvent += VaultBrowser_OnVaultEvent;
        }

        void VaultBrowser_OnVaultEvent(object sender, VaultServiceEventArgs cmdEventArgs)
        {
            UpdateFileStatusInBrowser();
        }

        /// <summary>
        /// Rebuilds from scratch rather than updating. The tree and the map are cleared together so
        /// the map never points at nodes that are no longer in the tree.
        /// </summary>
        private void UpdateFileStatusInBrowser()
        {
            // Update the open files with the status
            VaultBrowserOpenFiles.Nodes.Clear();
            mFileTreeNodeDictionary.Clear();
            foreach (var doc in mApplication.Documents)
            {
                AddVaultFileToBrowser(doc);
            }

            // Requests a repaint after the rebuild.
            Invalidate();
        }
        #endregion

        #region Property
        private VaultLoginInfo mLoginInfo;
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        private DocumentServiceWse mDocService;
        /// <summary>
        /// Wraps a document so a list shows its DisplayName.
        /// </summary>
        private class VaultFileNameListItem
        {
            public VaultFileNameListItem(Document doc)
            {
                mDoc = doc;
            }
            public override string ToString()
            {
                return mDoc.DisplayName;
            }
            private Document Document
            {
                get { return mDoc; }
            }
            private Document mDoc;
        }
        #endregion

        #region Method
        private void AddVaultFileToBrowser(Document doc)
        {
            // Only display DWG files
            bool foundDWG = doc.Storage.Filename.EndsWith("DWG", StringComparison.OrdinalIgnoreCase);
            if (!foundDWG)
            {
                return;
            }
            int imageId = GetImageIdFromStatus(doc);
            TreeNode fileTreeNode = new TreeNode(doc.DisplayName, imageId, imageId);
            // The Tag keeps the document so the menu actions can recover it from the selected
            // node.
            fileTreeNode.Tag = doc;
            VaultBrowserOpenFiles.Nodes.Add(fileTreeNode);

            if (doc == mApplication.ActiveDocument)
            {
                // The document that is active at rebuild time is drawn in white on blue-violet.
                fileTreeNode.BackColor = Color.BlueViolet;
                fileTreeNode.ForeColor = Color.White;
            }

            mFileTreeNodeDictionary[doc] = fileTreeNode;
        }

        /// <summary>
        /// Removes one document's node and map entry. A document without a node, such as a non-DWG
        /// file, leaves the tree unchanged.
        /// </summary>
        private void RemoveVaultFile(Document doc)
        {
            if (mFileTreeNodeDictionary.ContainsKey(doc))
            {
                VaultBrowserOpenFiles.Nodes.Remove(mFileTreeNodeDictionary[doc]);
                mFileTreeNodeDictionary.Remove(doc);
            }

            Invalidate();
        }

        private void VaultBrowserOpenFiles_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            // A right click on empty space keeps the earlier selection, so the menu items then act
            // on the previously selected node, or on no node if none was selected.
            TreeNode clickedNode = VaultBrowserOpenFiles.GetNodeAt(e.Location);
            if (clickedNode != null)
            {
                VaultBrowserOpenFiles.SelectedNode = clickedNode;
            }

            //  Create ContextMenu
            System.Windows.Forms.ContextMenu cm = new System.Windows.Forms.ContextMenu();
            System.Windows.Forms.MenuItem mnuActivateDoc =
                   new System.Windows.Forms.MenuItem("Activate Document", delegate(object source_activate, EventArgs ee_activate)
                   {
                       OnFileActivate();
                   });
            System.Windows.Forms.MenuItem mnuCheckOut =
                new System.Windows.Forms.MenuItem("Check Out", delegate(object source_checkOut, EventArgs ee_checkout)
                   {
                       OnFileCheckOut();
                   });
            System.Windows.Forms.MenuItem mnuCheckIn =
                new System.Windows.Forms.MenuItem("Check In", delegate(object source_checkIn, EventArgs ee_checkIn)
                {
                    OnFileCheckIn();
                });
            System.Windows.Forms.MenuItem mnuRefresh =
                new System.Windows.Forms.MenuItem("Refresh", delegate(object source_refresh, EventArgs ee_refresh)
                {
                    OnFileRefresh();
                });
            System.Windows.Forms.MenuItem mnuUndoCheckOut =
                new System.Windows.Forms.MenuItem("Undo Check Out", delegate(object source_undocheckout, EventArgs ee_cancelcheckout)
                {
                    OnFileUndoCheckOut();
                });

            // Every item acts on TreeView.SelectedNode. A right click on a node selects it first,
            // so the items target the node under the cursor.
            cm.MenuItems.Add(mnuActivateDoc);
            cm.MenuItems.Add(mnuCheckOut);
            cm.MenuItems.Add(mnuCheckIn);
            cm.MenuItems.Add(mnuRefresh);
            cm.MenuItems.Add(mnuUndoCheckOut);
            cm.Show(VaultBrowserOpenFiles, e.Location);
        }

        // User operations on the Files
        private void OnFileActivate()
        {
            // Does nothing when no node is selected. The commands below then run against whatever
            // document is already active.
            Document doc = VaultBrowserOpenFiles.SelectedNode != null ? VaultBrowserOpenFiles.SelectedNode.Tag as Document : null;
            if (doc != null)
            {
                doc.Activate();
            }
        }

        private void OnFileCheckOut()
        {
            // Activating first makes the selected document the application's active document
            // before the check-out command runs.
            OnFileActivate();
            mApplication.CommandManager.Commands[Names.Commands.CommandVaultCheckOut].Execute();
        }

        private void OnFileCheckIn()
        {
            OnFileActivate();
            mApplication.CommandManager.Commands[Names.Commands.CommandVaultCheckIn].Execute();
        }

        private void OnFileRefresh()
        {
            OnFileActivate();
            mApplication.CommandManager.Commands[Names.Commands.CommandVaultRefresh].Execute();
        }

        private void OnFileUndoCheckOut()
        {
            OnFileActivate();
            // CommandVaultUndoCheckOut falls back to the active document when its ExecuteContext
            // is not a Document, so activation decides which file it acts on.
            mApplication.CommandManager.Commands[Names.Commands.CommandVaultUndoCheckOut].Execute();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            UpdateFileStatusInBrowser();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel VaultServerDatabaseLabel;
        private System.Windows.Forms.TreeView VaultBrowserOpenFiles;
        private System.Windows.Forms.ToolStripButton RefreshButton;

        /// <summary>
        /// Static, so all browser instances share one set of bitmaps.
        /// </summary>
        private static Dictionary<string, Bitmap> mStatusToBitmap = new Dictionary<string, Bitmap>();
    }
}
