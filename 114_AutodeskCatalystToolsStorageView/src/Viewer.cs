using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Tools.StorageViewer.Properties;

namespace Autodesk.Catalyst.Tools.StorageViewer {
    /// <summary>
    /// Main window: the storage file named on the command line as a tree, loaded as nodes are
    /// expanded, and the properties of the selected node beside it.
    /// </summary>
    public partial class Viewer : Form {
        // FIELDS ==============================================================

        private Stream mFile = null;
        private StorageProvider mProvider = null;

        // CREATION/DESTRUCTION ------------------------------------------------

        public Viewer() {
            InitializeComponent();
            // The order gives the image indices StorageViewerData uses (2 Markers ... 12 Storages).
            mImages.Images.AddRange(new System.Drawing.Image[] {
                Resources.Node, Resources.Storage, Resources.Keys, Resources.Key, Resources.Streams,
                Resources.Stream, Resources.Data, Resources.Type, Resources.Import, Resources.Identifier,
                Resources.Identifiers, Resources.EmbeddedStorage, Resources.EmbeddedStorages });
            if ((Program.mApplicationArgs != null) && (Program.mApplicationArgs.Length > 0))
                Open(Program.mApplicationArgs[0]);
        }

        // METHODS =============================================================

        /// <summary>
        /// Opens the storage and shows its provider node with the categories below it. A file the
        /// storage does not recognize, cannot be found or is cut short is reported and left closed.
        /// </summary>
        private void Open(string fileName) {
            OutcomeManager.Instance.Clear();
            string error = null;
            try {
                mFile = File.OpenRead(fileName);
                // The compressing reader serves compressed and plain storages alike.
                mProvider = new StorageProvider(new StorageContext(new StorageProviderDescriptorFile(fileName)),
                    new Autodesk.Catalyst.Components.IO.BinaryReader(mFile));
            } catch (IOException ex) {
                error = ex.Message;
            }
            if (error != null || OutcomeManager.Instance.HasErrorOutcomes()) {
                MessageBox.Show(this, error ?? string.Join(Environment.NewLine, OutcomeManager.Instance.Outcomes), Text);
                CloseStorage();
                return;
            }
            Text = string.Format("{0} - {1}", Path.GetFileName(fileName), Text);
            TreeNode root = mTree.Nodes.Add(Path.GetFileName(fileName));
            root.ImageIndex = 1;
            root.SelectedImageIndex = 1;
            StorageViewerData data = new StorageViewerData(null, root, StorageViewerDataRole.Provider, mProvider);
            root.Tag = data;
            data.Load();
            data.OnExpand();
            root.Expand();
        }

        private void CloseStorage() {
            if (mProvider != null)
                mProvider.Close();
            mProvider = null;
            if (mFile != null)
                mFile.Close();
            mFile = null;
        }

        private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e) {
            StorageViewerData data = e.Node.Tag as StorageViewerData;
            if (data != null)
                data.OnExpand();
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e) {
            mProperties.Items.Clear();
            StorageViewerData data = e.Node.Tag as StorageViewerData;
            Dictionary<string, object> properties = (data == null) ? null : data.Properties;
            if (properties != null)
                foreach (KeyValuePair<string, object> property in properties)
                    mProperties.Items.Add(new ListViewItem(new string[] { property.Key, Convert.ToString(property.Value) }));
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e) {
            CloseStorage();
        }
    }
}
