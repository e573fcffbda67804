namespace Autodesk.Catalyst.Components.Display.Scene
{
    using System;
    using System.Diagnostics;
    using System.Collections;
    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    using Autodesk.Catalyst.Components.Display.PlugIn;

    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Events;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Scene.Resolve;

    using INode = Autodesk.Catalyst.Components.Interfaces.Display.INode;
    using IDisplayNode = Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode;

    /// <summary>
    /// Represents a node within the scene graph
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public abstract class Node : Referenced, IDirtyTarget, IVisitable, INode, IStorageObjectDescendant, IStorageObjectLoadObserver
    {
        /// <summary>
        /// Enumeration of various node flags
        /// </summary>
        [Flags]
        private enum NodeFlags : byte
        {
            /// <summary>
            /// No node flags
            /// </summary>
            None = 0,

            /// <summary>
            /// Whether node has culling limit attribure
            /// </summary>
            CullingLimit = 0x02,

            /// <summary>
            /// Set to indicate bounds is null
            /// </summary>
            NullBounds = 0x80,

            /// <summary>
            /// All flags
            /// </summary>
            All = 0xff,

            /// <summary>
            /// Flags that are run time specific
            /// </summary>
            RuntimeFlags = 0x7f,

            /// <summary>
            /// Set of default flags
            /// </summary>
            Default = None
        }

        /// <summary>
        /// The bounds associated with the node.  May be null.
        /// </summary>
        protected Bounds mBounds;

        /// <summary>
        /// Map of bounds that will be used for a node path when that path point to this node but
        /// does not meet the criteria of the overidding transform that this node might have.
        /// </summary>
        protected Dictionary<NodePath, Bounds> mOverrideBounds;

        /// <summary>Optional user data</summary>
        private object mUserData;

        /// <summary>Various node flags</summary>
        private byte mFlags;

        /// <summary>List of all of the tree nodes that point to us</summary>
        private LinkedList<TreeNode> mlstTreeNodes = new LinkedList<TreeNode>();

        /// <summary>System level attributes</summary>
        private Attributes mAttributes;

        /// <summary>
        /// The set of attribute groups which need to be processed along with
        /// this node. This member is only allocated if there are attribute
        /// groups associated with this node.
        /// </summary>
        private Dictionary<NodePath, HashSet<AttributeGroup>> mAttributeGroups;

        /// <summary>Tracks all sources we are an override for</summary>
        private Dictionary<Node, int> mOverrideSources;

        /// <summary>Instantiatable object id</summary>
        private ObjectId mInstantiatableObjectId;

        /// <summary>
        /// Initialize a new instance of a node within a scene graph
        /// 
        /// No storage object version one matching since this will only get initialized during context deserialization.
        /// This object is not cloned since it has multiple direct parents and shared attributes
        /// </summary>
        /// <param name="context">The current activation context</param>
        public Node(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Initialize new instance of node within the scene graph
        /// 
        /// No storage object version one matching since this will only get initialized during context deserialization.
        /// This object is not cloned since it has multiple direct parents and shared attributes
        /// </summary>
        /// <param name="provider">Node's storage provider</param>
        public Node(IStorageProvider provider)
            : base(provider)
        {
            // Only this constructor allocates attributes; the activation-context constructor
            // leaves them null, so the Attributes property and Load rebuild them on demand.
            mAttributes = new Attributes(this);
        }

        /// <summary> Retrieves the attributes</summary>
        public Autodesk.Catalyst.Components.Display.Attributes.Attributes Attributes
        {
            get
            {
                // Objects activated during deserialization skip this constructor, so the field can
                // still be null on first access even though Load also covers it.
                if (null == mAttributes)
                {
                    // Normally attributes are initialized in the constructor, but serialized objects
                    // will not have their constructors called.  Thus we make sure we initialize the
                    // attributes after construction for those objects.
                    mAttributes = new Attributes(this);
                }
                return mAttributes;
            }
        }

        /// <summary>Whether node has culling limit attribute</summary>
        public virtual bool CullingLimit
        {
            get
            {
                // Only the CullingLimit bit is tested; other bits in mFlags do not affect the
                // result.
                return (mFlags & (byte)NodeFlags.CullingLimit) > 0;
            }
            set
            {
                if (value)
                {
                    mFlags |= (byte)NodeFlags.CullingLimit;
                }
                else
                {
                    // The complement of the flag is cast back to byte so that only bit 0x02 is
                    // cleared and every other stored flag is kept.
                    mFlags &= (byte)~NodeFlags.CullingLimit;
                }
            }
        }

        /// <summary>
        /// Retrieves the <see tyupref="Bounds"/> of this node.  If the node is a
        /// top node then the resulting bounds will include the bounds of this node's
        /// attributes, otherwise it is the responsibility of the caller to apply
        /// the attributes of this node to result of this function before including it
        /// in the calulcations of bounds.
        /// </summary>
        public virtual Bounds Bounds
        {
            get
            {
                NodePath nodePath = null;
                // Only the scene's top node gets a one-element path, which lets derived overrides
                // fold in its own attributes; for any other node the path stays null and the
                // caller must apply this node's attributes itself.
                if (null != Scene && null != Scene.TopNode && this == Scene.TopNode)
                {
                    nodePath = new NodePath(GlobalStorageProvider.Instance);
                    nodePath.PushLast(this);
                }

                // A null path makes derived overrides use the plain mBounds cache and ignore
                // mOverrideBounds.
                return GetBoundsByNodePath(nodePath);
            }
        }

        /// <summary>
        /// Whethere this node can be instantiated
        /// </summary>
        public virtual ObjectId InstantiatableObjectId
        {
            get
            {
                return mInstantiatableObjectId;
            }

            set
            {
                mInstantiatableObjectId = value;
            }
        }

        /// <summary>
        /// Calculate the bounds result from performing a transform along with
        /// the given in bounds.
        /// </summary>
        /// <param name="nodePath">The node path corresponding to the bounds</param>
        /// <param name="inBounds">The bounds to be transformed</param>
        /// <param name="isOverride">Whether or not this node path is definintely an override</param>
        /// <returns>The resulting bounds</returns>
        protected Bounds BoundsTransformedByNodePath(NodePath nodePath, Bounds inBounds, out bool isOverride)
        {
            // Bounds are recomputed only when the cache for this path is empty (null); otherwise
            // the cached value is returned without touching the attributes.
            if (BoundsDirtyByNodePath(nodePath))
            {
                // A copy is made so that updating and transforming below never changes the
                // caller's inBounds.
                Bounds returnValue = new Bounds(inBounds);

                Attributes attributes = GetAttributesByNodePath(nodePath);
                TransformAttribute tfa = attributes.TransformAttribute;

                // Evaluate any attributes which are based on other attributes
                if (attributes.IsViewDependent)
                {
                    // For view-dependent attributes, a NaN radius is replaced by a zero world
                    // radius, and the per-attribute Update pass is skipped.
                    if (returnValue.Radius.Equals(Double.NaN))
                    {
                        returnValue.ZeroWorldRadius();
                    }
                }
                else
                {
                    for (int i = 0; i < attributes.Count; i++)
                    {
                        // Each attribute may grow or change the copy, and it sees the whole
                        // attribute set, so attributes that depend on others are resolved here.
                        attributes[i].Update(returnValue, attributes);
                    }
                }

                isOverride = false;

                // Transform the bounds based on the the transform attribute
                if (null != tfa)
                {
                    // The transform is applied after the attribute updates, so growth from
                    // attributes is also carried into the transformed space.
                    returnValue.Transform(tfa.Transform);

                    if (null != tfa.OverridePath)
                    {
                        // If there is a transform attribute with an override path,
                        // it is definitely an override.
                        isOverride = true;
                    }
                }

                // Seperately set the bounds, either mBounds if no override or mOverrideBounds if there is an override
                if (!isOverride)
                {
                    // Results for paths without an override go into the shared mBounds cache,
                    // which every such path then reads.
                    mBounds = returnValue;
                }
                else
                {
                    // Create bounds map if not exist
                    if (null == mOverrideBounds)
                    {
                        // The override map is created lazily, so nodes that are never overridden
                        // do not pay for it.
                        mOverrideBounds = new Dictionary<NodePath, Bounds>();
                    }

                    // Create a copy of the node path to cache, since sometimes node paths get reused and will cause incorrect calculation of bounds caching
                    mOverrideBounds[new NodePath(nodePath)] = returnValue;
                }

                // Return the bounds
                return returnValue;
            }
            else
            {
                // On the cached branch the value comes from the per-path map when the path has an
                // entry there; otherwise it falls back to mBounds and the result is reported as
                // not an override.
                isOverride = true;

                Bounds inputBounds = null;

                // Go get the bounds
                if (null == mOverrideBounds || null == nodePath || mOverrideBounds != null && nodePath != null && !mOverrideBounds.TryGetValue(nodePath, out inputBounds))
                {
                    // Reached when there is no map, no path, or no entry for this path. The
                    // fallback mBounds can itself be null.
                    inputBounds = mBounds;
                    isOverride = false;
                }

                return inputBounds;
            }
        }

        /// <summary>
        /// Gets a child node's bounds with attributes applied given a specific
        /// node path.
        /// </summary>
        /// <param name="nodePath">The node path to the child node.</param>
        /// <returns>The resultant bounds (including attributes).</returns>
        public Bounds GetBoundsByNodePath(NodePath nodePath)
        {
            bool isOverride;
            return GetBoundsByNodePath(nodePath, out isOverride);
        }

        /// <summary>
        /// Gets a child node's bounds with attributes applied given a specific
        /// node path.
        /// </summary>
        /// <param name="nodePath">The node path to the child node.</param>
        /// <param name="isOverride">Whether or not the bounds is an override</param>
        /// <returns>The resultant bounds (including attributes).</returns>
        public virtual Bounds GetBoundsByNodePath(NodePath nodePath, out bool isOverride)
        {         
            // By default nodes don't modify the bounds
            isOverride = false;

            // The base node returns a fresh, default bounds object and never reports an override;
            // derived nodes supply real values.
            return new Bounds(_StorageProvider);
        }

        /// <summary>
        /// Set the bounds of the node to be an empty bounds by path
        /// </summary>
        /// <param name="nodePath">The node path to override the empty bounds. If null is given, bounds in this node is set.</param>
        /// <param name="adding">Whether or not we are adding to the node path; If false, we are removing from the path.</param>
        internal void SetBoundsEmptyByNodePath(NodePath nodePath, bool adding)
        {
            // With a path, only that path's cached entry is emptied or dropped; with a null path,
            // everything is invalidated.
            if (null != nodePath)
            {
                if (adding)
                {
                    // Create bounds map if not exist
                    if (null == mOverrideBounds)
                    {
                        mOverrideBounds = new Dictionary<NodePath, Bounds>();
                    }

                    // Create a copy of the node path to cache, since sometimes node paths get reused and will cause incorrect calculation of bounds caching
                    mOverrideBounds[new NodePath(nodePath)] = null;
                }
                else
                {
                    if (null != mOverrideBounds)
                    {
                        // When removing, the key is deleted outright, so later lookups fall
                        // through to the EndsWith and mBounds checks.
                        mOverrideBounds.Remove(nodePath);
                    }
                }
            }
            else
            {
                // A null mBounds is what BoundsDirty treats as "needs recalculation".
                mBounds = null;

                // Update every override bound to be dirty so that when they are traversed down
                // they have the correct bounds associated.
                if (null != mOverrideBounds)
                {
                    // Update the stored value
                    Dictionary<NodePath, Bounds> newBounds = new Dictionary<NodePath, Bounds>();
                    // A new dictionary is built because assigning to a Dictionary's values while
                    // enumerating its Keys would throw.
                    foreach (NodePath path in mOverrideBounds.Keys)
                    {
                        newBounds.Add(path, null);
                    }
                    
                    // Every key is kept with a null value, so each override path is recomputed on
                    // its next traversal.
                    mOverrideBounds = newBounds;
                }
            }
        }

        /// <summary>
        /// Retrieves or sets the user data this node references.
        /// </summary>
        public virtual object UserData
        {
            get
            {
                // Don't return handles, instead returns objects from the handles
                if (mUserData is StorageObjectHandle<IStorageObject>)
                {
                    // An IStorageObject is stored behind a handle, so readers get the target
                    // object, never the handle itself.
                    StorageObjectHandle<IStorageObject> objHandle = (StorageObjectHandle<IStorageObject>)mUserData;
                    return objHandle.Target;
                }

                // Return the raw data otherwise
                return mUserData;
            }

            set
            {
                // Prevent setting a handle for user data, instead wrap with handle
                if (value is IStorageObject)
                {
                    // Wrapping the value in a handle is what lets Save write the user data as a
                    // storage reference; other kinds of values are kept raw and are not saved.
                    mUserData = new StorageObjectHandle<IStorageObject>(value as IStorageObject);
                    return;
                }

                mUserData = value;
            }
        }

        /// <summary>
        /// Adds a tree node map that resolves to this node in the graph.  A node may
        /// appear in the tree map more than once if there are multiple node paths
        /// that lead to this node, but the tree map cannot contain the same mapping twice.
        /// </summary>
        /// <param name="treeNode">The node tree node that resolves to this node.</param>
        /// <exception cref="ArgumentNullException">treeNode cannot be null</exception>
        /// <exception cref="Exception">Mapping already exists in tree map.  Cannot add the same mapping twice.</exception>
        internal virtual void AddTreeNode(TreeNode treeNode)
        {
            if (null == treeNode)
            {
                // A null tree node is rejected before the lock is taken.
                throw new ArgumentNullException();
            }

            // The tree-node list is locked here for the duplicate check and append; the other
            // loops over it in this class do not take the lock.
            lock (mlstTreeNodes)
            {
                if (null != mlstTreeNodes.Find(treeNode))
                {
                    // Each tree node may map to this node only once; the same node can still be
                    // reached through several distinct tree nodes.
                    throw new Exception("A tree node is being added more than once to the graph node.");
                }

                mlstTreeNodes.AddLast(treeNode);
            }
        }

        /// <summary>
        /// Adds an attribute group to be associated with this node
        /// <param name="path">The path under which to add the grouping</param>
        /// <param name="group">The grouping node</param>
        /// </summary>
        internal void AddAttributeGroup(NodePath path, AttributeGroup group)
        {
            if (null == mAttributeGroups)
            {
                // The map is allocated only when the first group is added, and
                // RemoveAttributeGroup sets it back to null once it is empty.
                mAttributeGroups = new System.Collections.Generic.Dictionary<NodePath, System.Collections.Generic.HashSet<AttributeGroup>>();
            }

            // Get or create the hash set for the node path
            System.Collections.Generic.HashSet<AttributeGroup> groups = null;
            if (!mAttributeGroups.TryGetValue(path, out groups))
            {
                groups = new System.Collections.Generic.HashSet<AttributeGroup>();
                // Each path gets its own set, so the same group added twice under one path is
                // stored once.
                mAttributeGroups.Add(path, groups);
            }

            // Add the group to the node path
            groups.Add(group);

            // Mark the node dirty in the path below the attribute group as added
            DirtyContext dirtyContext = new DirtyContext(path, true);
            // The context's Adding flag tells the last node on the path to create an empty cache
            // entry for this path rather than remove it.
            path.Last.OnDirty(group.NodeDirtyFlags, dirtyContext);
        }

        /// <summary>
        /// Adds an override source to this node
        /// </summary>
        /// <param name="source">The override source node</param>
        internal void AddOverrideSource(Node source)
        {
            // Make sure we have a valid dictionary for override sources
            if ( null == mOverrideSources )
            {
                // The map is created even when source is null, so a null argument still allocates
                // it.
                mOverrideSources = new Dictionary<Node, int>();
            }

            // If we contain this already, just increment the count
            if ( null != source )
            {
                // Counts are kept per source, so a source added twice must also be removed twice
                // before it drops out.
                if ( mOverrideSources.ContainsKey(source) )
                {
                    mOverrideSources[source] = mOverrideSources[source] + 1;
                }
                else
                {
                    // If not add it and set to 1
                    mOverrideSources[source] = 1;
                }
            }
        }

        /// <summary>
        /// Removes an override source from this node
        /// </summary>
        /// <param name="source">The override source node</param>
        internal void RemoveOverrideSource(Node source)
        {
            // If we contain this already, decrement count
            if ( null != source && null != mOverrideSources && mOverrideSources.ContainsKey(source) )
            {
                // A count of 1 removes the entry instead of leaving a zero, so Count and Keys only
                // list live sources.
                if ( 1 < mOverrideSources[source] )
                {
                    mOverrideSources[source] = mOverrideSources[source] - 1;
                }
                else
                {
                    // If its 1, just remove it
                    mOverrideSources.Remove(source);
                }
            }
        }

        /// <summary>
        /// Removes an attribute group to be associated with this node
        /// </summary>
        /// <param name="path">The path under which to remove the grouping</param>
        /// <param name="group">The grouping node</param>
        internal void RemoveAttributeGroup(NodePath path, AttributeGroup group)
        {
            System.Collections.Generic.HashSet<AttributeGroup> groups = null;
            if (null != mAttributeGroups && mAttributeGroups.TryGetValue(path, out groups))
            {
                // If the group is not in the set, nothing is removed, but the node at the end of
                // the path is still marked dirty below.
                groups.Remove(group);
                if (0 == groups.Count)
                {
                    // Empty sets are dropped so that AttributeGroupsForPath returns null for this
                    // path.
                    mAttributeGroups.Remove(path);
                }

                if (0 == mAttributeGroups.Count)
                {
                    // The map goes back to null when empty, matching the lazy allocation in
                    // AddAttributeGroup.
                    mAttributeGroups = null;
                }

                // This is the node itself, not a DirtyContext, so the path's last node invalidates
                // without a path and clears all its cached bounds.
                path.Last.OnDirty(group.NodeDirtyFlags, this);
            }
        }

        /// <summary>
        /// Reparents a node from its current location to a new location
        /// without storage object frameworks knowing about it.
        /// </summary>
        /// <param name="gOriginal">The group the node was in before reparenting</param>
        /// <param name="gNew">The group the node should end up in</param>
        public void ReParent(Group gOriginal, Group gNew)
        {
            // Keep the attribute groups out of the way while the node is moved
            Dictionary<NodePath, HashSet<AttributeGroup>> attributeGroups = mAttributeGroups;
            // The attribute groups are hidden while moving, so add and remove callbacks cannot act
            // on them; the finally block restores them even if AddNode or RemoveNode throws.
            try
            {
                // Prune out the attribute groups
                mAttributeGroups = null;

                // Add node to new group
                gNew.AddNode(this);

                // Remove node from original group
                gOriginal.RemoveNode(this);
            }
            finally
            {
                // Don't forget to reset back to orginal value on exit
                mAttributeGroups = attributeGroups;
            }
        }

        /// <summary>
        /// Retrieves the attributes groups for the given path
        /// <param name="path">The path to retrieve attribute groups for</param>
        /// <returns>An enumerator containing the associated attribute groups</returns>
        /// </summary>
        internal IEnumerable<AttributeGroup> AttributeGroupsForPath(NodePath path)
        {
            System.Collections.Generic.HashSet<AttributeGroup> groups = null;
            if (null != mAttributeGroups)
            {
                // This returns null, not an empty sequence, when there is no map or no entry for
                // the path, so callers must check for null.
                mAttributeGroups.TryGetValue(path, out groups);
            }
            return groups;
        }

        /// <summary>
        /// Retrieves the children of this node, may return an empty set.
        /// </summary>
        /// <param name="children">The set to append children to.</param>
        public virtual void GetChildren(Set<Node> children)
        {
        }

        /// <summary>
        /// Retrieves the children user data of this node, may return an empty set.
        /// </summary>
        /// <param name="childrenUserData">The set to append children user data to.</param>
        public virtual void GetChildrenUserData(Set<object> childrenUserData)
        {
            // The base GetChildren adds nothing, so for a leaf node this collects no user data.
            Set<Node> children = new Set<Node>();
            GetChildren(children);

            foreach ( Node childNode in children )
            {
                // Children without user data are skipped; UserData unwraps handles, so the set
                // receives the targets.
                if ( null != childNode.UserData )
                {
                    childrenUserData.Add( childNode.UserData );
                }
            }
        }

        /// <summary>
        /// Gets the 'Group' light children bit vector for this node.
        /// </summary>
        /// <returns>The group lights children bit vector.</returns>
        public virtual ulong Children
        {
            get
            {
                // The base node has no light children, so every bit is clear.
                return 0;
            }
        }

        /// <summary>
        /// Whether or not this node is dirty
        /// </summary>
        internal bool BoundsDirty
        {
            get
            {
                // Only the plain mBounds cache is checked here; per-path override entries are not
                // considered.
                return (null == mBounds);
            }
        }

        /// <summary>
        /// Whether or not all the bounds are dirty
        /// </summary>
        /// <returns>True if the bounds and all override bounds are dirty</returns>
        internal bool AllBoundsDirty()
        {
            // This is true only when mBounds is null and every override entry is null. An empty
            // override map counts as all dirty.
            bool isDirty = true;

            isDirty &= BoundsDirty;
            if (isDirty && null != mOverrideBounds)
            {
                foreach (Bounds bounds in mOverrideBounds.Values)
                {
                    if (null != bounds)
                    {
                        isDirty = false;
                        break;
                    }
                }
            }

            return isDirty;
        }

        /// <summary>
        /// Determines whether or not we need to calculate bounds according to the node path given.
        /// </summary>
        /// <param name="nodePath">The node path for which to calculate bounds</param>
        /// <result>Whether or not we need to calculate bounds for the node path</result>
        internal bool BoundsDirtyByNodePath(NodePath nodePath)
        {
            Bounds overrideBounds = null;
            if (null != nodePath && null != mOverrideBounds)
            {
                // If it's empty, treat is as diryt
                if (mOverrideBounds.TryGetValue(nodePath, out overrideBounds))
                {
                    // An existing entry with a null value marks this exact path as dirty.
                    if (null == overrideBounds)
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    // Otherwise, check if the bounds is dirty, or if the node path ends with any empty bounds (element wise)
                    bool isEmpty = BoundsDirty;
                    // With no exact entry, the path is dirty if mBounds is dirty or if it ends
                    // with any stored override path, whether or not that entry is null.
                    foreach (NodePath path in mOverrideBounds.Keys)
                    {
                        if (nodePath.EndsWith(path))
                        {
                            isEmpty = true;
                        }
                    }

                    return isEmpty;
                }
            }

            // Without a path or an override map, only the shared mBounds cache decides.
            return BoundsDirty;
        }

        /// <summary>Retrieves a list of all of the tree nodes associated with this node</summary>
        /// <value>A list of all of the tree nodes associated with this node</value>
        public LinkedList<TreeNode> TreeNodes
        {
            get
            {
                return mlstTreeNodes;
            }
        }

        /// <summary>
        /// Retrieves all override sources associated with this node
        /// </summary>
        /// <value>All override sources associated with this node</value>
        internal Dictionary<Node, int> OverrideSources
        {
            get
            {
                return mOverrideSources;
            }
        }

        /// <summary>
        /// Invalidates attributes for any tree node which leads to this node
        /// </summary>
        /// <param name="dirtyFlags">
        /// Specifies the dirtiness properties to mark. If this value is DirtyFlag.All
        /// all tree nodes that reference this node will recursively be marked
        /// dirty.
        /// </param>
        internal void InvalidateNodeAttributes(DirtyFlags dirtyFlags)
        {
            foreach (TreeNode treeNode in mlstTreeNodes)
            {
                treeNode.SetWorldAttributesDirty(dirtyFlags);
            }
        }

        /// <summary>
        /// Recursively marks the bounds associaated with tree nodes pointing to this node as dirty
        /// </summary>
        internal void InvalidateBounds()
        {
            InvalidateBounds(null);
        }

        /// <summary>
        /// Recursively marks the bounds associaated with tree nodes pointing to this node as dirty.
        /// Accepts an optional dirty context whose node path indicates which was the last path accessed for the dirty operation.
        /// </summary>
        /// <param name="dirtyContext">The dirty context holding the node path leading from the tree node to this node</param>
        internal void InvalidateBounds(DirtyContext dirtyContext)
        {
            // A null context means an unscoped invalidation: every cache on this node is cleared,
            // and Adding is treated as false.
            NodePath nodePath = null == dirtyContext ? null : dirtyContext.NodePath;
            bool adding = (null == dirtyContext) ? false : dirtyContext.Adding;

            if (null != nodePath)
            {
                // Do not opperate on node path if we are modifying this node
                if (nodePath.Last != this)
                {
                    return;
                }
            }

            // If we are already invalid, and this node path change
            // doesn't affect the ultimate bounds, bail out.
            if (AllBoundsDirty() && null == nodePath)
            {
                return;
            }

            // Make it empty
            SetBoundsEmptyByNodePath(nodePath, adding);

            // Backtrack one node in the node path
            if (null != nodePath && nodePath.Count > 0)
            {
                // Popping the path changes the caller's DirtyContext in place, so the dirty
                // targets notified next see the path ending at the parent, where the same
                // last-node check passes again.
                nodePath.PopLast();
            }

            // Notify dirty targets that the bounds changed
            InvokeDirty(DirtyFlags.NodeDirtyBounds, dirtyContext);

            // Mark the world bounds of every tree node pointing to this node as dirty
            foreach (TreeNode treeNode in mlstTreeNodes)
            {
                // The world-bounds flags on tree nodes are set even for path-scoped changes,
                // across all tree nodes of this node.
                treeNode.WorldBoundsDirty = true;
            }
        }

        /// <summary>
        /// Invalidate dynamic composites
        /// </summary>
        /// <param name="dirtyContext">The dirty context holding the dirty path</param>
        internal void InvalidateDynamicComposite(DirtyContext dirtyContext)
        {
            foreach (TreeNode treeNode in mlstTreeNodes)
            {
                // Invalidate composites for static path instances if path includes change.
                if (null == dirtyContext || null == dirtyContext.NodePath || treeNode.NodePath.Includes(dirtyContext.NodePath))
                {
                    treeNode.DynamicCompositeDirty = true;
                }

                // This logic assumes that if the user is modifying a dynamic node, they are always going to do that below a path in which they are going
                // to be traversing.  Thus, we only examine NodePath if there is a dirty context.  The following paths will work:

                // 1) Interact with a DynamicGroup and modify that.  (Since the path will always include the DynamicGroup and the tree node is below the DynamicGroup)
                // 2) Interact with a Node attached by a dynamic attribute.  Since you can only interact with something through a path, and this node must at
                // least implicitly interact with something that has the dynamic attribute, the path must continue to that dynamic attribute, which we catch
                // when the dirty context is set to something.
                // 
                // However, there is one use case that is not handled:
                // 1) Interact with a Node attached by a dynamic attribute at OnDirtyContext(null).  Since you don't provide a path as to how to verify this instance
                // is dynamic, we can't provide a way to compute this dirtyness of the composite.
            }
        }

        /// <summary>
        /// Reset the node to its virgin state.
        /// </summary>
        public virtual void Reset()
        {
            // InvalidateBounds, other routines assume null mBounds means invalid bounds
            InvalidateBounds();

            mUserData = null;
            // Setting flags to zero also clears CullingLimit.
            mFlags = 0;
            // The old attributes object is replaced rather than cleared.
            mAttributes = new Attributes(this);
        }

        /// <summary>
        /// Retrieves the tree node for this node given specific path to this node
        /// </summary>
        /// <param name="pathToNode">The path to this node</param>
        /// <returns>The tree node</returns>
        internal TreeNode GetTreeNode(NodePath pathToNode)
        {
            TreeNode result = null;

            return result;
        }

        /// <summary>Determine if this node matches the given node for path.</summary>
        /// <param name="other">The other node</param>
        /// <returns>True if this node match</returns>
        internal virtual bool MatchesForPath(Node other)
        {
            return MatchesForPathHelper(other);
        }

        /// <summary>Determine if this node matches the given node for path.</summary>
        /// <param name="other">The other node</param>
        /// <param name="bReflect">Indicates if we should test in the relected direction</param>
        /// <returns>True if this node match</returns>
        private bool MatchesForPathHelper(Node other, bool bReflect = true)
        {
            // Equality is checked in both directions, so a derived class's MatchesForPath is
            // consulted from either side; the false argument stops the check from bouncing back
            // and forth.
            return (this == other) || (bReflect && other.MatchesForPathHelper(this, false));
        }

        /// <summary>
        /// Retrieves the node for the path -- generally returns this, but VariantParent and VariantChild
        /// return the current child (which represents the node for display).
        /// </summary>
        internal virtual Node PathNode
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Retrieves the list of attributes considering objects based on a node path
        /// <param name="nodePath">A list of nodes considering the location of the node</param>
        /// <returns>The set of system attributes with respect to the node path</returns>
        /// </summary>
        public Autodesk.Catalyst.Components.Display.Attributes.Attributes GetAttributesByNodePath(NodePath nodePath)
        {
            return GetAttributesByNodePath(nodePath, null);
        }

        /// <summary>
        /// Retrieves the list of attributes considering objects based on a node path
        /// <param name="nodePath">A list of nodes considering the location of the node</param>
        /// <returns>The set of system attributes with respect to the node path</returns>
        /// </summary>
        internal virtual Autodesk.Catalyst.Components.Display.Attributes.Attributes GetAttributesByNodePath(NodePath nodePath, Autodesk.Catalyst.Components.Display.Attributes.Attributes result)
        {
            // Return attributes
            result = (null == result) ? new Autodesk.Catalyst.Components.Display.Attributes.Attributes() : result;

            // Initialize values to be us
            for (int i = 0; i < Attributes.Count; i++)
            {
                // If this isn't an override path, add it to result
                // Corner case in here, if we have multiple types of override
                // paths. We're fine because override bound handles runtime
                // bounds caching overrides for only the right path, and we
                // are aware of which attributes are object attributes for
                // the actual node
                if (null == Attributes[i].OverridePath)
                {
                    // We have never seen a regressed case where backing off to
                    // getting attributes directly instead of going through the
                    // attribute group cache causes runtime problems -- all of it
                    // happens roughly in the same time right now (possibly the most
                    // expensive thing is checking path override interference).  Also,
                    // the accumulator for attribute group caching will eventually have
                    // to do the work of left joining the override paths anyway, so there
                    // won't be a benefit of optimization until the attribute groups
                    // are separated and stored all in a central location
                    result.Add(Attributes[i]);
                }
            }

            // If we have a node path for the instance, we should find group node attribute accumulations.
            // In addition to that, we should look for node attribute overrides from this node path.  For
            // example, a tree such as this ...

            // Grp--Light
            //  \---Grp                  Dynamic Instance (Override source)
            //    \ --Light / xform      Light under dynamic instance (Override target)

            // ... Will return a new light in the override source intead of just the general light for this node

            // Only done when a node path is given
            if (null != nodePath)
            {
                // Go find the attributes from attribute groups
                Attributes overrides = null;

                if (null != OverrideSources && OverrideSources.Count > 0)
                {
                    // Keys are copied into an array first because the loop below reads through the
                    // OverrideSources property on every pass.
                    Node[] nodes = new Node[OverrideSources.Count];
                    OverrideSources.Keys.CopyTo(nodes, 0);

                    for (int i = 0; i < OverrideSources.Count; i++)
                    {
                        Node node = nodes[i];
                        if (node.Attributes.HasOverrides)
                        {
                            for (int j = 0; j < node.Attributes.Count; j++)
                            {
                                // We don't check to see if the paths overlap
                                // because the attribute visitor already did
                                // that and this is the side effect node.  If the attribute
                                // visitor decided to instance this node with
                                // an overriding path, it must have overridden
                                // the instance path such that it starts at
                                // this node.  Later, we may need to handle
                                // overrides that have the same last/source
                                // node that are not the same path.

                                if (null != node.Attributes[j].OverridePath && node.Attributes[j].OverridePath.Last.MatchesForPath(this))
                                {
                                    // Now check for interference
                                    if (nodePath.Includes(node.Attributes[j].OverridePath))
                                    {
                                        if (null == overrides)
                                        {
                                            overrides = new Autodesk.Catalyst.Components.Display.Attributes.Attributes();
                                        }

                                        overrides.Add(node.Attributes[j]);
                                    }
                                }
                            }
                        }
                    }
                }

                // Create an attributes object unless we already found overrides from availability and instance
                if (null != nodePath)
                {
                    IEnumerable<AttributeGroup> groups = AttributeGroupsForPath(nodePath);
                    if (null != groups)
                    {
                        foreach (AttributeGroup group in groups)
                        {
                            // When override sources already produced a set, group attributes are
                            // appended to it rather than replacing it.
                            if (null == overrides && group.Attributes.Count > 0)
                            {
                                overrides = new Autodesk.Catalyst.Components.Display.Attributes.Attributes();
                            }

                            for (int i = 0; i < group.Attributes.Count; i++)
                            {
                                // If every group for this path has zero attributes, this inner
                                // loop does not run, so overrides can stay null.
                                overrides.Add(group.Attributes[i]);
                            }
                        }
                    }
                }

                // Apply the overrides to the results
                if (null != overrides)
                {
                    // Overrides from sources and attribute groups are merged into the node's own
                    // attributes, and the result replaces the accumulated set.
                    result = overrides.ApplyTo(null, nodePath, result, null, result.Qualifications, Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeClassifications.All, false);
                }
            }

            // Return result
            return result;
        }

        /// <summary>
        /// Retrieves the scene this node belongs to
        /// </summary>
        public Scene Scene
        {
            get
            {
                // Find the first group reference and return it's scene.
                Group firstParent = null;
                // A direct Scene reference wins over any group reference, however early the group
                // appears in References.
                foreach (StorageObjectHandle<IStorageObject> referencedBy in References)
                {
                    if (null == firstParent)
                    {
                        firstParent = referencedBy.Target as Group;
                    }

                    Scene scene = referencedBy.Target as Scene;
                    if (null != scene)
                    {
                        return scene;
                    }
                }

                // Return the scene assciated with the first group parent (if there
                // was one).  We do not return any group's scene associated with a group
                // until we've exhausted all Scene references first as that may lead
                // to circular references in the search for scenes.
                return (null != firstParent) ? firstParent.Scene : null;
            }
        }

        /// <summary>
        /// Determines if this node has a single tree node by determining whether it has a 
        /// single parent, returns true if this node has a single tree node.
        /// </summary>
        public bool HasSingleParent
        {
            get
            {
                // Every reference counts, not only groups, so a single Scene reference also makes
                // this true.
                return (1 == References.Count);
            }
        }

        /// <summary>
        /// Returns the singular parent of this node. If this node does not have a single parent,
        /// null is returned.
        /// </summary>
        public Group SingularParent
        {
            get
            {
                // Obtains the singular parent node of this node.
                if (!HasSingleParent)
                {
                    return null;
                }

                // If the only reference is not a Group, this returns null even though
                // HasSingleParent is true.
                return (References.First.Value.Target as Group);
            }
        }

        /// <summary>
        /// Saves the node into a stream.
        /// </summary>
        /// <param name="context">context for saving object</param>
        public override void Save(IStorageContext context)
        {
            // Base class
            context.CurrentStream.PushBase("Referenced");
            // The base state is written inside a "Referenced" section, and Load must read it back
            // in the same section.
            base.Save(context);
            context.CurrentStream.PopBase();

            // Only save attributes if we contain them
            if (mAttributes.Count > 0)
            {
                // Empty attributes are written as null; Load then recreates a fresh Attributes for
                // this node.
                context.CurrentStream.SaveStorageObject<Attributes>("Attributes", mAttributes);
            }
            else
            {
                // Always save a null value
                context.CurrentStream.SaveStorageObject<Attributes>("Attributes", null);
            }

            // Flags
            byte flags = mFlags;
            bool bNullBounds = false;
            if (null == mBounds)
            {
                bNullBounds = true;
                // NullBounds is a save-only bit outside RuntimeFlags; Load strips it again. It
                // tells the reader whether a bounds block follows.
                flags |= (byte)NodeFlags.NullBounds;
            }

            context.CurrentStream.SaveByte("Flags", flags);

            // Bounds
            if (!bNullBounds)
            {
                // The bounds are written inline only when present, so the Flags byte must be read
                // before Load decides whether to read them.
                mBounds.SaveEmbedded(context);
            }

            // User data
            StorageObjectHandle<IStorageObject> userDataHandle = null;
            if (null != mUserData)
            {
                // Only user data held as a storage handle is saved; raw values become
                // UserDataExists = false and are lost when reloaded.
                userDataHandle = mUserData as StorageObjectHandle<IStorageObject>;
            }

            bool bUserData = (null != userDataHandle);
            context.CurrentStream.SaveBoolean("UserDataExists", bUserData);
            if (bUserData)
            {
                context.CurrentStream.SaveHandle<IStorageObject>("UserData", userDataHandle);
            }

            // ObjectId
            context.CurrentStream.SaveStorageObject<ObjectId>("ObjectId", mInstantiatableObjectId);
        }

        /// <summary>
        /// Load the node from a stream.
        /// </summary>
        /// <param name="context">context for loading object</param>
        public override void Load(IStorageContext context)
        {
            // Base class
            context.CurrentStream.PushBase("Referenced");
            base.Load(context);
            context.CurrentStream.PopBase();

            // Attributes
            context.CurrentStream.LoadStorageObject<Attributes>("Attributes", out mAttributes);
            if (null == mAttributes)
            {
                // A saved null means the node had no attributes, so an empty set owned by this
                // node is built instead.
                mAttributes = new Attributes(this);
            }

            // Flags
            byte flags = 0;
            context.CurrentStream.LoadByte("Flags", out flags);

            // Bounds
            bool nullBounds = (0 != (flags & (byte)NodeFlags.NullBounds));
            // Only runtime bits (mask 0x7f) are kept, so the saved NullBounds bit never leaks into
            // mFlags; e.g. a stored 0x82 becomes 0x02 (CullingLimit).
            mFlags = (byte)(flags & (byte)NodeFlags.RuntimeFlags);
            if (!nullBounds)
            {
                // Version zero incorrectly used node flags to present on-demand requirements
                if (0 < context.CurrentObject.StorageObjectVersion)
                {
                    // From version 1 on, bounds are stored inline in the node's stream; version 0
                    // stored them as a separate named storage object.
                    mBounds = new Bounds(_StorageProvider);
                    mBounds.LoadEmbedded(context);
                }
                else
                {
                    context.CurrentStream.LoadStorageObject<Bounds>("Bounds", out mBounds);
                }
            }
            else
            {
                // Null bounds load as dirty, so they are recalculated on first use.
                mBounds = null;
            }

            // User data
            bool userData = false;
            context.CurrentStream.LoadBoolean("UserDataExists", out userData);
            if (userData)
            {
                StorageObjectHandle<IStorageObject> userDataHandle = null;
                context.CurrentStream.LoadHandle<IStorageObject>("UserData", out userDataHandle);
                mUserData = userDataHandle;
            }

            // ObjectId
            if (4 <= context.CurrentObject.StorageObjectVersion)
            {
                // ObjectId is read only for version 4 and above; older streams leave the field at
                // its default.
                context.CurrentStream.LoadStorageObject<ObjectId>("ObjectId", out mInstantiatableObjectId);
            }
        }

        /// <summary>
        /// Marks a node dirty
        /// </summary>
        /// <param name="dirtyFlags">The dirty flags to be applied to the object</param>
        /// <param name="source">The source of the dirtyness</param>
        public virtual void OnDirty(DirtyFlags dirtyFlags, object source)
        {
            // Invalidate node attributes
            if ((dirtyFlags & DirtyFlags.NodeDirtyAttributes) > 0)
            {
                // Each flag group below is handled on its own, so one call can trigger several of
                // these invalidations.
                InvalidateNodeAttributes(dirtyFlags);
            }

            // Invalidate bounds
            if ((dirtyFlags & DirtyFlags.NodeDirtyBounds) > 0)
            {
                // The source is passed on only as a DirtyContext; any other source type becomes
                // null, which means a full invalidation of this node.
                InvalidateBounds(source as DirtyContext);
            }

            // Invalidate dynamic composites
            if ((dirtyFlags & DirtyFlags.DynamicComposite) > 0)
            {
                InvalidateDynamicComposite(source as DirtyContext);
            }

            // Mark contents changed for all tree nodes
            if ((dirtyFlags & DirtyFlags.ContentsDirty) > 0 && mlstTreeNodes != null)
            {
                foreach (TreeNode treeNode in mlstTreeNodes)
                {
                    // One content-changed event fires per tree node, after the change, rooted at
                    // that tree node's top.
                    TreeNodeEventContext eventContext = new TreeNodeEventContext(treeNode.Top, null, treeNode, Autodesk.Catalyst.Components.Display.Common.DirtyFlags.ContentsDirty);
                    eventContext.AdvanceTiming(EventTiming.After);
                    Autodesk.Catalyst.Components.Display.PlugIn.PlugIn.Instance.TreeEvents.FireContentChanged(eventContext);
                }
            }
        }

        /// <summary>
        /// Accepts a visitor and performs an operation on this node.
        /// </summary>
        /// <param name="context"></param>
        void IVisitable.Accept(VisitorContext context)
        {
            // Visit this node
            context.VisitThis(this);

            // Visit children if desired
            context.Push(this);
            // The base node pushes and pops straight away because it has no children to visit
            // between the two calls.
            context.Pop();
        }

        /// <summary>
        /// Dispose of the node
        /// </summary>
        public override void Dispose()
        {
            // Disconnect the user data item
            IDisplayNode displayNode = UserData as IDisplayNode;
            if (null != displayNode)
            {
              Node cachedNode = displayNode.GraphicsCache as Node;
              // The graphics cache is cleared only if it still points at this node, so a cache
              // already handed to another node is left alone.
              if (null != cachedNode && cachedNode == this)
              {
                displayNode.GraphicsCache = null;
              }
            }

            // This goes through the setter, so a null is stored as a raw null.
            UserData = null;
        }

        /// <summary>
        /// Returns the owner of the descendant object (see <see cref="Descendants">Descendant/Ancestor relationship</see>)
        /// </summary>
        IStorageObjectAncestor IStorageObjectDescendant.Ancestor
        {
            get
            {
                // The ancestor is whatever user data is stored, after handle unwrapping, when it
                // implements IStorageObjectAncestor; otherwise it is null.
                return UserData as IStorageObjectAncestor;
            }
        }

        /// <summary>
        /// Returns the kind of the descendant object. This determines its ownership of or
        /// association with its ancestor.
        /// For information on the designation of descendants, refer to the 
        /// <see cref="Descendants">Descendant/Ancestor relationship(see API Reference)</see>.
        /// </summary>
        Guid IStorageObjectDescendant.Kind
        {
            get
            {
                return Autodesk.Catalyst.Components.Interfaces.Names.Descendants.Visualization;
            }
        }

        /// <summary>
        /// Specifies the type of object behavior when load is in progress.  This can be used to deliver 
        /// events to the object when loads are ocurring.
        /// </summary>
        StorageObjectLoadObserverFlags IStorageObjectLoadObserver.Flags
        {
            get
            {
                // Only observe load events for external parents
                return StorageObjectLoadObserverFlags.ExternalParentObserver;
            }
        }

        /// <summary>
        /// Invoked by the storage object system when the object is referenced outside any active load operation.
        /// <param name="parent">The <see cref="IStorageObject"/> that references the storage object.</param>
        /// </summary>
        void IStorageObjectLoadObserver.InternallyReferencedBy(IStorageObject parent)
        {
            // No-op
        }

        /// <summary>
        /// Invoked when a storage object is loaded in the storage object system and it is referenced by another storage object.
        /// In general observers use this method as the primary connection for establishing their graph by resolving any
        /// dependent objects.  Implementations should take care to avoid long running operations and resolve via a linking stage
        /// <param name="parent">The <see cref="IStorageObject"/> that references the storage object.</param>
        /// </summary>
        void IStorageObjectLoadObserver.ExternallyReferencedBy(IStorageObject parent)
        {
            // If a group is loading us and we aren't a part of its world, attach and add ourselves to the group
            Group group = parent as Group;
            // The node is attached only when the loading group actually contains it and it is not
            // already attached, so loading the same group again does not attach it twice.
            if (null != group && group.ContainsNode(this) && !Attached(group))
            {
                Attach(group);
            }
        }

        /// <summary>
        /// Converts the node to a string.
        /// </summary>
        /// <returns>String representing the node</returns>
        public override string ToString()
        {
            object userData = UserData;
            // The name of the user data's type is used instead of the node's own state, so the
            // debugger shows what the node displays.
            return string.Format("{0}", (userData == null ? "<null>" : userData.GetType().Name));
        }
    }
}
