/*
 * Backs each node of a lazily filled WinForms tree that browses a storage provider. Every node's
 * Tag holds one of these objects, which pairs the node with a role and the data that role works
 * on. When a node expands, OnExpand calls Load on each child. Load dispatches on the role to a
 * loader that queries the nearest provider's or stream's inspector interface and adds grandchild
 * nodes, each tagged with a new object whose parent is this one. Parent links let any node find
 * its provider, and stream roles reopen their chain of nested streams only for the length of one
 * load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Tools.StorageViewer {
    class StorageViewerData {
        // FIELDS ==============================================================

        private TreeNode mTreeNode = null;
        /// <summary>
        /// Chooses what Load builds; the constructor always overwrites this default.
        /// </summary>
        private StorageViewerDataRole mRole = StorageViewerDataRole.Provider;
        /// <summary>
        /// The role's payload, depending on which loader created this object: a provider, a stream
        /// or type identifier string, an inspection record, or a marker tree node. Category nodes
        /// share their parent's payload.
        /// </summary>
        private object mData = null;
        /// <summary>
        /// Makes Load build this node's children only once, even though OnExpand calls Load again
        /// on every expand.
        /// </summary>
        private bool mLoaded = false;
        /// <summary>
        /// Null only for the root; StorageProvider and GetParentProvider climb this chain.
        /// </summary>
        private StorageViewerData mParent = null;
        /// <summary>
        /// Exists only while a stream loader runs: PushChildStreams builds it and PopChildStreams
        /// clears it.
        /// </summary>
        private Stack<IStorageStream> mStreamStack = null;
        /// <summary>
        /// Holds the record's property dictionary, assigned by reference by the loader that creates
        /// this object; stays null for category nodes.
        /// </summary>
        private Dictionary<string, object> mDataProperties = null;

        // CREATION/DESTRUCTION ------------------------------------------------

        public StorageViewerData(StorageViewerData parent, TreeNode treeNode, StorageViewerDataRole role, object data) {
            mParent = parent;
            mTreeNode = treeNode;
            mRole = role;
            mData = data;
            // Nothing is built here; children are added later by Load.
            mLoaded = false;
        }

        // METHODS =============================================================

        private void LoadRoleProvider() {
            StorageViewerData data;
            TreeNode node;

            // Six category nodes share this provider as their data; each category's loader reaches
            // the provider again through StorageProvider.
            node = mTreeNode.Nodes.Add("Streams");
            node.ImageIndex = 4;
            node.SelectedImageIndex = 4;
            data = new StorageViewerData(this, node, StorageViewerDataRole.ProviderStreams, mData);
            node.Tag = data;

            node = mTreeNode.Nodes.Add("Markers");
            node.ImageIndex = 2;
            node.SelectedImageIndex = 2;
            data = new StorageViewerData(this, node, StorageViewerDataRole.ProviderMarkers, mData);
            node.Tag = data;

            node = mTreeNode.Nodes.Add("Types");
            node.ImageIndex = 7;
            node.SelectedImageIndex = 7;
            data = new StorageViewerData(this, node, StorageViewerDataRole.ProviderTypes, mData);
            node.Tag = data;

            node = mTreeNode.Nodes.Add("Imports");
            node.ImageIndex = 8;
            node.SelectedImageIndex = 8;
            data = new StorageViewerData(this, node, StorageViewerDataRole.ProviderImports, mData);
            node.Tag = data;

            node = mTreeNode.Nodes.Add("Identifiers");
            node.ImageIndex = 10;
            node.SelectedImageIndex = 10;
            data = new StorageViewerData(this, node, StorageViewerDataRole.ProviderIdentifiers, mData);
            node.Tag = data;

            node = mTreeNode.Nodes.Add("Storages");
            node.ImageIndex = 12;
            node.SelectedImageIndex = 12;
            data = new StorageViewerData(this, node, StorageViewerDataRole.ProviderStorages, mData);
            node.Tag = data;
        }

        /// <summary>
        /// Adds one child per stream record, carrying the identifier string as data, which
        /// PushChildStreams later passes to PushStream.
        /// </summary>
        private void LoadStreams(StreamInspectionRecord[] streams, StorageViewerDataRole role) {
            if (streams != null)
                foreach (StreamInspectionRecord record in streams) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Identifier);
                    node.ImageIndex = 5;
                    node.SelectedImageIndex = 5;
                    StorageViewerData data = new StorageViewerData(this, node, role, record.Identifier);
                    data.mDataProperties = record.Properties;
                    node.Tag = data;
                }
            // Counts every child of this node, so the <None> placeholder appears only when no
            // records arrived. The placeholder has no Tag, so OnExpand skips it.
            if (mTreeNode.Nodes.Count == 0)
                mTreeNode.Nodes.Add("<None>");
        }

        /// <summary>
        /// Unlike the other list loaders, this adds no &lt;None&gt; placeholder for a null or empty
        /// array and sets no image index.
        /// </summary>
        private void LoadObjects(ObjectInspectionRecord[] objects, StorageViewerDataRole role) {
            if (objects != null)
                foreach (ObjectInspectionRecord record in objects) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Identifier);
                    StorageViewerData data = new StorageViewerData(this, node, role, record.Identifier);
                    data.mDataProperties = record.Properties;
                    node.Tag = data;
                }
        }

        private void LoadImports(ImportInspectionRecord[] Imports, StorageViewerDataRole role) {
            if (Imports != null)
                foreach (ImportInspectionRecord record in Imports) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Identifier);
                    node.ImageIndex = 8;
                    node.SelectedImageIndex = 8;
                    StorageViewerData data = new StorageViewerData(this, node, role, record.Identifier);
                    data.mDataProperties = record.Properties;
                    node.Tag = data;
                }
            // Tests the array rather than the child count, so a null or empty array always adds a
            // placeholder.
            if ((Imports == null) || (Imports.Length == 0)) {
                TreeNode node = mTreeNode.Nodes.Add("<None>");
                node.ImageIndex = 8;
                node.SelectedImageIndex = 8;
            }
        }

        private void LoadIdentifiers(IdentifierInspectionRecord[] Identifiers, StorageViewerDataRole role) {
            if (Identifiers != null)
                foreach (IdentifierInspectionRecord record in Identifiers) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Identifier);
                    node.ImageIndex = 9;
                    node.SelectedImageIndex = 9;
                    // Passes the whole record as data, which LoadIdentifier reads back with an
                    // as-cast.
                    StorageViewerData data = new StorageViewerData(this, node, role, record);
                    data.mDataProperties = record.Properties;
                    node.Tag = data;
                }
            if ((Identifiers == null) || (Identifiers.Length == 0))
                mTreeNode.Nodes.Add("<None>");
        }

        private void LoadStorages(StorageInspectionRecord[] Storages, StorageViewerDataRole role) {
            if (Storages != null)
                foreach (StorageInspectionRecord record in Storages) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Identifier);
                    node.ImageIndex = 11;
                    node.SelectedImageIndex = 11;
                    // The whole record is the data, because LoadStorage needs its Identifier to
                    // open the embedded storage.
                    StorageViewerData data = new StorageViewerData(this, node, role, record);
                    data.mDataProperties = record.Properties;
                    node.Tag = data;
                }
            if ((Storages == null) || (Storages.Length == 0))
                mTreeNode.Nodes.Add("<None>");
        }

        private void LoadObservations(ObservationInspectionRecord[] Observations, StorageViewerDataRole role) {
            if (Observations != null)
                foreach (ObservationInspectionRecord record in Observations) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Identifier);
                    node.ImageIndex = 13;
                    node.SelectedImageIndex = 13;
                    StorageViewerData data = new StorageViewerData(this, node, role, record);
                    data.mDataProperties = record.Properties;
                    node.Tag = data;
                }
            if ((Observations == null) || (Observations.Length == 0))
                mTreeNode.Nodes.Add("<None>");
        }

        /// <summary>
        /// Orders by Identifier using string.CompareTo, which is culture-sensitive.
        /// </summary>
        private int SortTypes(TypeInspectionRecord left, TypeInspectionRecord right) {
            return left.Identifier.CompareTo(right.Identifier);
        }

        private void LoadTypes(TypeInspectionRecord[] types, StorageViewerDataRole role) {
            if (types != null) {
                // Array.Sort reorders the passed array in place, so children within each group
                // come out in identifier order.
                Array.Sort(types, new Comparison<TypeInspectionRecord>(SortTypes));
                // Both group nodes are added whenever the array is non-null, even if one of them
                // stays empty. They carry no Tag, so OnExpand skips them.
                TreeNode regnode = mTreeNode.Nodes.Add("Registered Types");
                regnode.ImageIndex = 7;
                regnode.SelectedImageIndex = 7;
                TreeNode noregnode = mTreeNode.Nodes.Add("Unregistered Types");
                noregnode.ImageIndex = 7;
                noregnode.SelectedImageIndex = 7;
                foreach (TypeInspectionRecord record in types) {
                    TreeNode node = noregnode;
                    // A type counts as registered when its properties contain the
                    // RegisteredTypeIdentifier key, whatever its value. For example, a record with
                    // that key mapped to null still goes under Registered Types.
                    if (record.Properties.ContainsKey("RegisteredTypeIdentifier"))
                        node = regnode;
                    TreeNode child = node.Nodes.Add(record.Identifier);
                    child.ImageIndex = 7;
                    child.SelectedImageIndex = 7;
                    StorageViewerData data = new StorageViewerData(this, child, role, record.Identifier);
                    data.mDataProperties = record.Properties;
                    child.Tag = data;
                }
            }
        }

        /// <summary>
        /// Each enumerated marker node becomes a child whose data is the marker node itself. This
        /// lets LoadMarker, LoadMarkerData and LoadMarkerMarkers reach its record and its
        /// submarkers.
        /// </summary>
        private void LoadMarkers(TreeNode<MarkerInspectionRecord> marker, StorageViewerDataRole role) {
            if (marker != null)
                foreach (TreeNode<MarkerInspectionRecord> record in marker) {
                    TreeNode node = mTreeNode.Nodes.Add(record.Value.Identifier);
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    StorageViewerData data = new StorageViewerData(this, node, role, record);
                    data.mDataProperties = record.Value.Properties;
                    node.Tag = data;
                }
            if (mTreeNode.Nodes.Count == 0)
                mTreeNode.Nodes.Add("<None>");
        }

        /// <summary>
        /// Each LoadRoleProvider method hard-casts the nearest provider to
        /// IStorageProviderInspector, so a provider without that interface makes Load throw
        /// InvalidCastException.
        /// </summary>
        private void LoadRoleProviderStreams() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            StreamInspectionRecord[] streams = provider.Streams;
            LoadStreams(streams, StorageViewerDataRole.ProviderStream);
        }

        private void LoadRoleProviderObjects() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            ObjectInspectionRecord[] data = provider.Objects;
            LoadObjects(data, StorageViewerDataRole.Object);
        }

        private void LoadRoleProviderTypes() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            TypeInspectionRecord[] data = provider.Types;
            LoadTypes(data, StorageViewerDataRole.ProviderType);
        }

        private void LoadRoleProviderImports() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            ImportInspectionRecord[] data = provider.Imports;
            LoadImports(data, StorageViewerDataRole.Import);
        }

        private void LoadRoleProviderIdentifiers() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            IdentifierInspectionRecord[] data = provider.Identifiers;
            LoadIdentifiers(data, StorageViewerDataRole.Identifier);
        }

        private void LoadRoleProviderStorages() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            StorageInspectionRecord[] data = provider.Storages;
            LoadStorages(data, StorageViewerDataRole.Storage);
        }

        private void LoadRoleProviderMarkers() {
            IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
            Tree<MarkerInspectionRecord> data = provider.Markers;
            LoadMarkers(data, StorageViewerDataRole.Marker);
        }

        /// <summary>
        /// A top-level stream opened from the provider gets the same Markers and Streams categories
        /// as a nested stream.
        /// </summary>
        private void LoadProviderStream() {
            LoadStream();
        }

        private void LoadStream() {
            StorageViewerData data;

            // Both category nodes keep the stream identifier as data, but their loaders rebuild
            // the open-stream chain from the parent links rather than from this value.
            TreeNode node = mTreeNode.Nodes.Add("Markers");
            node.ImageIndex = 2;
            node.SelectedImageIndex = 2;
            data = new StorageViewerData(this, node, StorageViewerDataRole.StreamMarkers, mData);
            node.Tag = data;

            node = mTreeNode.Nodes.Add("Streams");
            node.ImageIndex = 4;
            node.SelectedImageIndex = 4;
            data = new StorageViewerData(this, node, StorageViewerDataRole.StreamStreams, mData);
            node.Tag = data;
        }

        private void LoadIdentifier() {
            StorageViewerData data = null;

            IdentifierInspectionRecord record = mData as IdentifierInspectionRecord;
            // Adds a Marker child only when the record has a MarkerInspectionRecord property. The
            // child reuses the identifier record so that LoadIdentifierMarker can read its
            // properties.
            if (record.Properties.ContainsKey("MarkerInspectionRecord"))
                try {
                    TreeNode node;
                    node = mTreeNode.Nodes.Add("Marker");
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    data = new StorageViewerData(this, node, StorageViewerDataRole.IdentifierMarker, mData);
                    node.Tag = data;
                } catch (Exception) {
                }
        }

        private void LoadStorage() {
            StorageViewerData data = null;

            StorageInspectionRecord record = mData as StorageInspectionRecord;
            // new Guid throws FormatException if Identifier is not a GUID string, and Load does
            // not catch it.
            Guid storageIdentifier = new Guid(record.Identifier);
            StorageProviderDescriptorEmbeddedChildStorage descriptor = new StorageProviderDescriptorEmbeddedChildStorage(storageIdentifier, EmbeddedStorageType.InMemory);
            // Opens the embedded child storage in memory through the provider of the nearest
            // Provider-role ancestor.
            IStorageProvider provider = GetParentProvider().LoadEmbeddedStorage(descriptor);
            {
                TreeNode node = mTreeNode.Nodes.Add("Storage");
                node.ImageIndex = 11;
                node.SelectedImageIndex = 11;
                // The Provider role makes this child the nearest provider for everything beneath
                // it, so StorageProvider in that subtree resolves to the embedded storage rather
                // than the outer one.
                data = new StorageViewerData(this, node, StorageViewerDataRole.Provider, provider);
                node.Tag = data;
            }
        }

        private void LoadIdentifierMarker() {
            StorageViewerData data = null;

            IdentifierInspectionRecord record = mData as IdentifierInspectionRecord;
            try {
                // If MarkerIdentifier is missing, the indexer throws KeyNotFoundException and the
                // catch absorbs it. Because the label is read before Add, such a failure adds no
                // node.
                Tree<MarkerInspectionRecord> marker = record.Properties["MarkerInspectionRecord"] as Tree<MarkerInspectionRecord>;
                {
                    TreeNode node = mTreeNode.Nodes.Add(record.Properties["MarkerIdentifier"].ToString());
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    // The as-cast yields null if the property holds some other type; LoadMarker
                    // still adds its Data child for such a node.
                    data = new StorageViewerData(this, node, StorageViewerDataRole.Marker, marker);
                    node.Tag = data;
                }
            } catch (Exception) {
            }
        }

        private void LoadMarker() {
            StorageViewerData data = null;
            {
                // A marker node gets a single Data child that shares its data. The object lookup
                // and the submarker list wait until that child loads.
                TreeNode node = mTreeNode.Nodes.Add("Data");
                node.ImageIndex = 6;
                node.SelectedImageIndex = 6;
                data = new StorageViewerData(this, node, StorageViewerDataRole.MarkerData, mData);
                node.Tag = data;
            }
        }

        private void LoadMarkerData() {
            StorageViewerData data = null;

            // The data is the marker node handed down by the marker's own loader.
            TreeNode<MarkerInspectionRecord> markerRecord = mData as TreeNode<MarkerInspectionRecord>;
            if (markerRecord != null) {
                IStorageProviderInspector provider = (IStorageProviderInspector)this.StorageProvider;
                if (provider != null) {
                    // Asks the provider which object the marker refers to; a null result simply
                    // adds no object node.
                    ObjectInspectionRecord objectRecord = provider.GetObjectInspectionFromMarker(markerRecord.Value);
                    if (objectRecord != null) {
                        TreeNode node = mTreeNode.Nodes.Add(objectRecord.Identifier);
                        node.ImageIndex = 7;
                        node.SelectedImageIndex = 7;
                        data = new StorageViewerData(this, node, StorageViewerDataRole.Object, objectRecord);
                        // This Tag is the record itself rather than a StorageViewerData, so
                        // OnExpand never calls Load on it and it gets no children.
                        node.Tag = objectRecord;
                    }
                }
            }

            {
                // The Markers child is added whether or not an object was found; it lists this
                // marker's submarkers through LoadMarkerMarkers.
                TreeNode node = mTreeNode.Nodes.Add("Markers");
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
                data = new StorageViewerData(this, node, StorageViewerDataRole.MarkerMarkers, mData);
                node.Tag = data;
            }

            if (mTreeNode.Nodes.Count == 0)
                mTreeNode.Nodes.Add("<Not Available>");
        }

        /// <summary>
        /// Uses the same upward search as StorageProvider but with an as-cast, so a Provider node
        /// whose data is not an IStorageProvider yields null instead of throwing.
        /// </summary>
        private IStorageProvider GetParentProvider() {
            if (this.Role == StorageViewerDataRole.Provider)
                return this.Data as IStorageProvider;
            else
                return this.Parent.GetParentProvider();
        }

        /// <summary>
        /// Recurses up the parent chain to the ProviderStream node and opens that stream from the
        /// provider. On the way back down, it opens each Stream ancestor inside the stream on top
        /// of the stack, while category nodes only pass through. Example: loading the last node of
        /// Provider &gt; Streams &gt; A &gt; Streams &gt; B &gt; Streams, the climb stops at A and
        /// pushes PushStream("A"). The Streams node adds nothing, then B pushes A.PushStream("B"),
        /// leaving B on top of A.
        /// </summary>
        private void PushChildStreams(StorageViewerData target) {
            if (target.Role == StorageViewerDataRole.ProviderStream) {
                string streamIdentifier = (string)target.Data;
                IStorageStream child = this.StorageProvider.PushStream(streamIdentifier);
                mStreamStack.Push(child);
            } else {
                // The chain must contain a ProviderStream node; otherwise the climb reaches the
                // root's null Parent and throws NullReferenceException.
                PushChildStreams(target.Parent);
                if (target.Role == StorageViewerDataRole.Stream) {
                    string streamIdentifier = (string)target.Data;
                    IStorageStream child = mStreamStack.Peek().PushStream(streamIdentifier);
                    mStreamStack.Push(child);
                }
            }
        }

        /// <summary>
        /// Starts a fresh stack on every call and returns the innermost stream, which is the one
        /// whose contents this node lists.
        /// </summary>
        private IStorageStream PushChildStreams() {
            mStreamStack = new Stack<IStorageStream>();
            PushChildStreams(this);
            return mStreamStack.Peek();
        }

        private void PopChildStreams() {
            // A Stack enumerates from top to bottom, so inner streams close before the streams
            // that opened them.
            foreach (IStorageStream stream in mStreamStack)
                stream.Close();
            mStreamStack = null;
        }

        /// <summary>
        /// Opens the chain, reads the innermost stream's child records, then closes every stream.
        /// The children get the Stream role, so each reopens its own chain when it loads.
        /// </summary>
        private void LoadStreamStreams() {
            IStorageStream stream = PushChildStreams();
            IStorageStreamInspector inspector = (IStorageStreamInspector)stream;
            StreamInspectionRecord[] data = inspector.Streams;
            LoadStreams(data, StorageViewerDataRole.Stream);
            PopChildStreams();
        }

        /// <summary>
        /// Follows the same push, read and pop sequence as LoadStreamStreams, but reads the
        /// innermost stream's marker tree.
        /// </summary>
        private void LoadStreamMarkers() {
            IStorageStream stream = PushChildStreams();
            IStorageStreamInspector inspector = (IStorageStreamInspector)stream;
            TreeNode<MarkerInspectionRecord> data = inspector.Markers;
            LoadMarkers(data, StorageViewerDataRole.Marker);
            PopChildStreams();
        }

        /// <summary>
        /// Needs no provider or stream, because the submarkers come from the marker tree node
        /// carried as data. The direct cast throws if the data is anything else.
        /// </summary>
        private void LoadMarkerMarkers() {
            TreeNode<MarkerInspectionRecord> data = (TreeNode<MarkerInspectionRecord>)mData;
            LoadMarkers(data, StorageViewerDataRole.Marker);
        }

        public StorageViewerDataRole Role {
            get { return mRole; }
        }

        public object Data {
            get { return mData; }
        }

        public bool Loaded {
            get { return mLoaded; }
        }

        public StorageViewerData Parent {
            get { return mParent; }
        }

        /// <summary>
        /// Exposes the record properties attached by the creating loader; null for nodes built
        /// without a record.
        /// </summary>
        public Dictionary<string, object> Properties {
            get { return mDataProperties; }
            set { mDataProperties = value; }
        }

        /// <summary>
        /// Walks up to the nearest Provider-role node and hard-casts its data. Inside an embedded
        /// Storage subtree, that node holds the inner provider.
        /// </summary>
        public IStorageProvider StorageProvider {
            get {
                if (this.Role == StorageViewerDataRole.Provider)
                    return (IStorageProvider)this.Data;
                else
                    return this.Parent.StorageProvider;
            }
        }

        /// <summary>
        /// Loads each tagged child rather than this node, so the children's own children exist
        /// before the user expands them. Placeholder and object-record nodes lack a
        /// StorageViewerData Tag and are skipped.
        /// </summary>
        public void OnExpand() {
            foreach (TreeNode node in mTreeNode.Nodes)
                if (node.Tag is StorageViewerData) {
                    StorageViewerData data = (StorageViewerData)node.Tag;
                    data.Load();
                }
        }

        public void Load() {
            if (this.Loaded)
                return;
            // Roles without a case here, such as ProviderType, Import and Object, build no
            // children but are still marked loaded.
            switch (Role) {
                case StorageViewerDataRole.Provider:
                    LoadRoleProvider();
                    break;
                case StorageViewerDataRole.ProviderObjects:
                    LoadRoleProviderObjects();
                    break;
                case StorageViewerDataRole.ProviderStreams:
                    LoadRoleProviderStreams();
                    break;
                case StorageViewerDataRole.ProviderTypes:
                    LoadRoleProviderTypes();
                    break;
                case StorageViewerDataRole.ProviderImports:
                    LoadRoleProviderImports();
                    break;
                case StorageViewerDataRole.ProviderIdentifiers:
                    LoadRoleProviderIdentifiers();
                    break;
                case StorageViewerDataRole.ProviderStorages:
                    LoadRoleProviderStorages();
                    break;
                case StorageViewerDataRole.ProviderMarkers:
                    LoadRoleProviderMarkers();
                    break;
                case StorageViewerDataRole.ProviderStream:
                    LoadProviderStream();
                    break;
                case StorageViewerDataRole.Stream:
                    LoadStream();
                    break;
                case StorageViewerDataRole.StreamStreams:
                    LoadStreamStreams();
                    break;
                case StorageViewerDataRole.Marker:
                    LoadMarker();
                    break;
                case StorageViewerDataRole.Identifier:
                    LoadIdentifier();
                    break;
                case StorageViewerDataRole.Storage:
                    LoadStorage();
                    break;
                case StorageViewerDataRole.IdentifierMarker:
                    LoadIdentifierMarker();
                    break;
                case StorageViewerDataRole.MarkerMarkers:
                    LoadMarkerMarkers();
                    break;
                case StorageViewerDataRole.StreamMarkers:
                    LoadStreamMarkers();
                    break;
                case StorageViewerDataRole.MarkerData:
                    LoadMarkerData();
                    break;
            }
            // Set only after the loader returns, so a loader that throws leaves the node unloaded.
            // A later call then runs the loader again on top of any nodes it already added.
            mLoaded = true;
        }
    }
}
