namespace Autodesk.Catalyst.Tools.StorageViewer {
    partial class Viewer {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.mSplit = new System.Windows.Forms.SplitContainer();
            this.mTree = new System.Windows.Forms.TreeView();
            this.mImages = new System.Windows.Forms.ImageList(this.components);
            this.mProperties = new System.Windows.Forms.ListView();
            this.mNameColumn = new System.Windows.Forms.ColumnHeader();
            this.mValueColumn = new System.Windows.Forms.ColumnHeader();
            this.mSplit.Panel1.SuspendLayout();
            this.mSplit.Panel2.SuspendLayout();
            this.mSplit.SuspendLayout();
            this.SuspendLayout();
            //
            // mSplit
            //
            this.mSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplit.Location = new System.Drawing.Point(0, 0);
            this.mSplit.Name = "mSplit";
            this.mSplit.Panel1.Controls.Add(this.mTree);
            this.mSplit.Panel2.Controls.Add(this.mProperties);
            this.mSplit.Size = new System.Drawing.Size(784, 561);
            this.mSplit.SplitterDistance = 420;
            this.mSplit.TabIndex = 0;
            //
            // mTree
            //
            this.mTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTree.ImageList = this.mImages;
            this.mTree.Location = new System.Drawing.Point(0, 0);
            this.mTree.Name = "mTree";
            this.mTree.Size = new System.Drawing.Size(420, 561);
            this.mTree.TabIndex = 0;
            this.mTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeExpand);
            this.mTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
            //
            // mImages
            //
            this.mImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.mImages.ImageSize = new System.Drawing.Size(16, 16);
            //
            // mProperties
            //
            this.mProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.mNameColumn, this.mValueColumn });
            this.mProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProperties.FullRowSelect = true;
            this.mProperties.Location = new System.Drawing.Point(0, 0);
            this.mProperties.Name = "mProperties";
            this.mProperties.Size = new System.Drawing.Size(360, 561);
            this.mProperties.TabIndex = 0;
            this.mProperties.View = System.Windows.Forms.View.Details;
            //
            // mNameColumn
            //
            this.mNameColumn.Text = "Property";
            this.mNameColumn.Width = 150;
            //
            // mValueColumn
            //
            this.mValueColumn.Text = "Value";
            this.mValueColumn.Width = 200;
            //
            // Viewer
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.mSplit);
            this.Name = "Viewer";
            this.Text = "Storage Viewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.mSplit.Panel1.ResumeLayout(false);
            this.mSplit.Panel2.ResumeLayout(false);
            this.mSplit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer mSplit;
        private System.Windows.Forms.TreeView mTree;
        private System.Windows.Forms.ImageList mImages;
        private System.Windows.Forms.ListView mProperties;
        private System.Windows.Forms.ColumnHeader mNameColumn;
        private System.Windows.Forms.ColumnHeader mValueColumn;
    }
}
