using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using BoundingGeometry = Autodesk.Catalyst.Components.Core.BoundingGeometry;
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    namespace Resolve
    {
        /// <summary>
        /// An abstract tree node on the resolve tree
        /// </summary>
        /// <remarks>
        /// TreeNode is the baseclass of all nodes of the resolve tree. It has a parent pointer
        /// and is used to produce world-relative quantities such as the world attribute
        /// set, the world bounds and the world node path.
        /// </remarks>
        public abstract class TreeNode
        {
            #region Public methods

            /// <summary>
            /// Constructor for TreeNode
            /// </summary>
            public TreeNode(Node graphNode, TreeNode parent)
            {
                if (graphNode == null)
                {
                    // A tree node always mirrors a graph node, so a null graph node throws. A null
                    // parent is allowed and makes this node a root.
                    throw new System.ArgumentNullException();
                }

                // The bounds object is created once here and reused. UpdateWorldBounds fills it in
                // with CopyFrom, so WorldBounds always returns the same instance.
                mWorldBounds = new Bounds(graphNode._StorageProvider);
                mGraphNode = graphNode;
                mParent = parent;
                // The graph node is told about this tree node as the last step, after the node is
                // fully set up.
                mGraphNode.AddTreeNode(this);

            }

            /// <summary>
            /// NodePath to this node.
            /// 
            /// The first element of the node path will match parent.NodePath.
            /// </summary>
            public NodePath NodePath
            {
                get
                {
                    // The way this is created is to create an empty node path involving the same instance table
                    // as this TreeNode's GraphNode, and then to iterate over TreeNode's parents pushing each one onto the front of
                    // the NodePath. This is most efficient given that NodePath is bidirectionally linked. It could be made even more efficient
                    // by having a protected NodePath property that caches the created value for subsequent accesses if repeated accesses were
                    // expected. However, repeated accesses are likely but not guaranteed so the added cost of resetting the cached value on
                    // parentage and GraphNode changes would outweigh the benefit of caching
                    NodePath pathFromRoot = new NodePath(GlobalStorageProvider.Instance);
                    // The walk goes from this node up to the root, pushing each node to the front,
                    // so the path reads from the root to this node.
                    for (TreeNode treeNode = this; treeNode != null; treeNode = treeNode.Parent)
                    {
                        pathFromRoot.PushFirst(treeNode.GraphNode);
                    }

                    return pathFromRoot;
                }
            }

            /// <summary>
            /// Get the parent of this TreeNode
            /// </summary>
            /// <remarks>
            /// This property will return null if no parent has been set
            /// </remarks>
            public TreeNode Parent
            {
                get
                {
                    return mParent;
                }
            }

            /// <summary>
            /// Clears parent
            /// </summary>
            public void ClearParent()
            {
                mParent = null;
            }

            /// <summary>
            /// Returns the top of the TreeNode tree
            /// </summary>
            public TreeNode Top
            {
                get
                {
                    TreeNode treeNode = this;
                    while (treeNode.Parent != null)
                    {
                        treeNode = treeNode.Parent;
                    }
                    return treeNode;
                }
            }

            /// <summary>
            /// Returns the top TreeViewport of the TreeNode tree
            /// </summary>
            public TreeNode ViewportTop
            {
                get
                {
                    TreeNode res = this;
                    // Returns the first TreeViewport above this node, not the node itself. If
                    // there is none, it returns the root.
                    while (res.Parent != null)
                    {
                        res = res.Parent;
                        if (res is TreeViewport)
                        {
                            break;
                        }
                    }
                    return res;
                }
            }

            /// <summary>
            /// Calculates and returns the world bounds of this node
            /// </summary>
            /// <remarks>
            /// The world unqualified bounds are cached.  A return value of
            /// null indicates a problem with getting bounds.
            /// </remarks>
            public Bounds WorldBounds
            {
                get
                {
                    return mWorldBounds;
                }
            }

            /// <summary>
            /// Calculates and returns the world attributes for this node
            /// </summary>
            /// <remarks>
            /// Any attributes explicitly disabled will be removed with all inclusions
            /// resolved. For attributes whose inclusion has been disabled, those
            /// attributes are also removed with all inclusions resolved.
            /// Any remaining attributes that are qualified by classification are
            /// resolved based on classification inclusion.
            /// The attributes are cached.  A return value of null indicates a
            /// problem with getting attributes.
            /// </remarks>
            public Attributes.Attributes Attributes
            {
                get
                {
                    return mAttributes;
                }
            }
            internal virtual Attributes.Attributes UnqualifiedAttributes
            {
                get
                {
                    return mUnqualifiedAttributes;
                }
            }


            /// <summary>
            /// Returns if the world attributes are dirty
            /// </summary>
            public bool WorldAttributesDirty
            {
                get
                {
                    return (mDirtyFlags & DirtyFlags.AttributesDirty) > 0;
                }
                set
                {
                    // Setting the same value again returns early, so OnDirty and its resolve
                    // queueing run only on a real change.
                    if (value == WorldAttributesDirty)
                    {
                        return;
                    }
                    if (value)
                    {
                        // Adding an attribute (or deleting one?) may make node
                        // dirty. Recursively set the node dirty after making this
                        // attributes dirty. 
                        mDirtyFlags |= DirtyFlags.AttributesDirty;
                        OnDirty();
                    }
                    else
                    {
                        // If a node gets resolved, clean the dirty flag. 
                        mDirtyFlags &= ~DirtyFlags.AttributesDirty;
                        PropagateAttributesDirty = false;
                    }
                }
            }

            /// <summary>
            /// Sets/Gets if the attribute is dynamically composite dirty
            /// </summary>
            public virtual bool DynamicCompositeDirty
            {
                get
                {
                    return (mDirtyFlags & DirtyFlags.DynamicCompositeDirty) > 0;
                }
                set
                {
                    if (value == DynamicCompositeDirty)
                    {
                        return;
                    }

                    if (value)
                    {
                        mDirtyFlags |= DirtyFlags.DynamicCompositeDirty;
                        OnDirty();
                    }
                    else
                    {
                        mDirtyFlags &= ~DirtyFlags.DynamicCompositeDirty;
                    }
                }
            }

            /// <summary>
            /// Mark the node and its sub-tree as <see cref="Resolve.TreeNode.WorldAttributesDirty"/> and as
            /// <see cref="Resolve.TreeNode.WorldBoundsDirty"/> based on the dirty flags given.
            /// </summary>
            /// <param name="flags">The dirty flags.</param>
            /// <remarks>
            /// To avoid a possible many-pass dirty resolution, a node knows when it has been marked 
            /// as being dirty during this call, so it doesn't need to travel down its subtree again.
            /// </remarks>
            public virtual void SetWorldAttributesDirty(DirtyFlags flags)
            {
                WorldAttributesDirty = true;
                // Bounds are marked dirty only when both AttributesDirty and BoundsAttributeDirty
                // are in the flags.
                if ((flags & (DirtyFlags.AttributesDirty | DirtyFlags.BoundsAttributeDirty)) == (DirtyFlags.AttributesDirty | DirtyFlags.BoundsAttributeDirty))
                {
                    WorldBoundsDirty = true;
                }

                Display.Events.TreeNodeEventContext eventContext = new Display.Events.TreeNodeEventContext(Top, null, this, flags);
                eventContext.AdvanceTiming(Autodesk.Catalyst.Components.Interfaces.Framework.EventTiming.Post);
                PlugIn.PlugIn.Instance.TreeEvents.FireAttributesDirty(eventContext);
            }

            /// <summary>
            /// Sets/Gets if the world bounds are dirty
            /// </summary>
            public bool WorldBoundsDirty
            {
                get
                {
                    return (mDirtyFlags & DirtyFlags.BoundsDirty) > 0;
                }
                set
                {
                    // Unlike the other flags, setting this to true calls OnDirty every time, even
                    // when the bounds are already dirty.
                    if (value)
                    {
                        mDirtyFlags |= DirtyFlags.BoundsDirty;
                        OnDirty();
                    }
                    else
                    {
                        mDirtyFlags &= ~DirtyFlags.BoundsDirty;
                        PropagateBoundsAttributeDirty = false;
                    }
                }
            }
            #endregion

            #region Internal methods

            /// <summary>
            /// Propagate world attributes dirty between the children nodes and itself
            /// </summary>
            internal bool PropagateAttributesDirty
            {
                get
                {
                    return (mPropagateDirtyFlags & PropagateDirtyFlags.PropagateAttributesDirty) > 0;
                }
                set
                {
                    if (value)
                    {
                        mPropagateDirtyFlags |= PropagateDirtyFlags.PropagateAttributesDirty;
                    }
                    else
                    {
                        mPropagateDirtyFlags &= ~PropagateDirtyFlags.PropagateAttributesDirty;
                    }
                }
            }

            /// <summary>
            /// Propagate world bound attribute dirty between the children nodes and itself
            /// </summary>
            internal bool PropagateBoundsAttributeDirty
            {
                get
                {
                    return (mPropagateDirtyFlags & PropagateDirtyFlags.PropagateBoundsAttributeDirty) > 0;
                }
                set
                {
                    if (value)
                    {
                        mPropagateDirtyFlags |= PropagateDirtyFlags.PropagateBoundsAttributeDirty;
                    }
                    else
                    {
                        mPropagateDirtyFlags &= ~PropagateDirtyFlags.PropagateBoundsAttributeDirty;
                    }
                }
            }

            /// <summary>
            /// Gets the Node in the graph for this resolve node.
            /// </summary>
            /// <remarks>
            /// This property determines which node of the graph a tree node corresponds to
            /// </remarks>
            public Node GraphNode
            {
                get
                {
                    return mGraphNode;
                }
            }

            /// <summary>
            /// Provides access to the TreeNodeEvents object
            /// </summary>
            public Display.Events.TreeNodeEvents Events
            {
                get
                {
                    return PlugIn.PlugIn.Instance.TreeEvents;
                }
            }

            /// <summary>
            /// Renderer cache for this node.
            /// </summary>
            public ITreeNodeCache RendererCache
            {
                get 
                {
                    return mCache;
                }
                set
                {
                    mCache = value;
                }
            }

            /// <summary>
            /// Returns the instantiatable object ids for this node.
            /// </summary>
            public System.Collections.Generic.Dictionary<Guid, ObjectId> InstantiatableObjectIds
            {
                get
                {
                    // The dictionary is built once on first access and copies the parent's entries
                    // at that time. Later changes to the parent are not picked up.
                    if (mInstantiatableObjectIds == null)
                    {
                        // Get parent's overrides.
                        if (Parent != null && Parent.InstantiatableObjectIds != null && Parent.InstantiatableObjectIds.Count > 0)
                        {
                            mInstantiatableObjectIds = new Dictionary<Guid, ObjectId>();
                            foreach (ObjectId objectId in Parent.InstantiatableObjectIds.Values)
                            {
                                // Do not take parent's instantiatable object id, if this node is a binder node with the same class guid.
                                if (GraphNode.InstantiatableObjectId == null || GraphNode.InstantiatableObjectId.UniqueIdentifier != objectId.UniqueIdentifier)
                                {
                                    mInstantiatableObjectIds[objectId.UniqueIdentifier] = objectId;
                                }
                            }
                        }

                        // Store the instantiatable object id for the binder on this node.
                        if (GraphNode.InstantiatableObjectId != null)
                        {
                            if (mInstantiatableObjectIds == null)
                            {
                                mInstantiatableObjectIds = new Dictionary<Guid, ObjectId>();
                            }

                            // Clone the ObjectId
                            ObjectId obj = GraphNode.InstantiatableObjectId.Clone() as ObjectId;

                            // Assign a unique id from the scene pool
                            obj.Id = Top.GraphNode.Scene.UniqueInstantiableObjectId;

                            mInstantiatableObjectIds[obj.UniqueIdentifier] = obj;
                        }
                    }
                    return mInstantiatableObjectIds;
                }
            }

            /// <summary>
            /// Given a guid, finds and returns an object id.
            /// This method also searches through inherited object ids via instantiators.
            /// Will return a default value if the guid is not found in this node.
            /// </summary>
            /// <remarks>
            /// This method is mainly for use by World's integrator and not thread-safe.
            /// </remarks>
            public uint GetObjectIdByGuid(Guid id)
            {
                List<uint> foundIds = GetObjectIdsByGuid(id, false);
                if (foundIds == null || foundIds.Count <= 0)
                {
                    // When nothing is found, 1 is returned as the default id.
                    return 1u;
                }

                return foundIds[0];
            }

            /// <summary>
            /// Given a guid, finds and returns an object id(s) if any was found.
            /// This method also searches through inherited object ids via instantiators.
            /// Could return null value if the guid is not found in this node.
            /// </summary>
            public List<uint> GetObjectIdsByGuid(Guid id)
            {
                return GetObjectIdsByGuid(id, true);
            }

            /// <summary>
            /// Given a guid, finds and returns an object id(s) if any was found.
            /// This method also searches through inherited object ids via instantiators.
            /// Could return null value if the guid is not found in this node.
            /// The bFindAll parameter controls whether all object ids are returned, or just the first encountered.
            /// </summary>
            /// <remarks>
            /// This method is mainly for use by World's integrator and not thread-safe.
            /// </remarks>
            private List<uint> GetObjectIdsByGuid(Guid id, bool bFindAll)
            {
                List<uint> ids = new List<uint>();

                // Search instantiated object ids first.
                if (InstantiatableObjectIds != null)
                {
                    ObjectId instantiatableId = null;
                    // An instantiated id is returned alone, even when bFindAll is set. The
                    // attributes are then not searched.
                    if (InstantiatableObjectIds.TryGetValue(id, out instantiatableId))
                    {
                        ids.Add(instantiatableId.Id);
                        return ids;
                    }
                }

                // Search through attributes.
                if ((Attributes.AttributeTypes & Display.Attributes.Attribute.AttributeTypes.ObjectId) > 0)
                {
                    for (int i = 0; i < Attributes.Count; i++)
                    {
                        var idAttribute = Attributes[i] as ObjectIdAttribute;
                        if (idAttribute != null && idAttribute.ObjectIdClass == id)
                        {
                            uint objId = idAttribute.ObjectId;
                            if (idAttribute.OffsetClass != Guid.Empty)
                            {
                                ObjectId offsetId = null;
                                if (InstantiatableObjectIds != null && InstantiatableObjectIds.TryGetValue(idAttribute.OffsetClass, out offsetId))
                                {
                                    // Two least significant bytes are the reserved ids by the object finder.
                                    // The rest of the three bytes are used for storing binder ObjectIds.
                                    // We need to make sure that the binder id doesn't override reserved ids.
                                    objId = ((objId & 0x0000FFFF) | offsetId.Id << ObjectIdOffset);
                                }
                            }
                            ids.Add(objId);

                            if (!bFindAll)
                            {
                                return ids;
                            }
                        }
                    }
                }

                // Not found. Return the default value.
                return ids;
            }

            /// <summary>
            /// Whether the node has been visited in resolve.
            /// </summary>
            internal bool VisitedInResolve
            {
                get
                {
                    return mVisitedInResolve;
                }
                set
                {
                    mVisitedInResolve = value;
                }
            }

            /// <summary>
            /// Cached traversal limitation list.
            /// </summary>
            internal List<TraversalLimitation> TraversalLimitationsCache
            {
                get
                {
                    return mTraversalLimitationsCache;
                }
            }

            #endregion

            #region Public members
            /// <summary>
            /// Bit flags to describe node dirtiness
            /// </summary>
            private DirtyFlags mDirtyFlags = DirtyFlags.Dirty;
            #endregion

            #region Protected methods

            /// <summary>
            /// Renders the contents of this node.
            /// </summary>
            /// <param name="context">The render context</param>
            internal abstract void DerivedRender(RenderContext context);

            /// <summary>
            /// Picks the contents of this node.
            /// </summary>
            /// <param name="context">The pick context</param>
            internal abstract void DerivedPick(PickContext context);

            /// <summary>
            /// Bounds the contents of this node.
            /// </summary>
            /// <param name="context">The bounds context</param>
            internal abstract void DerivedBounds(BoundsContext context);

            /// <summary>
            /// Method executed upon beginning visitation by the resolve Context
            /// </summary>
            /// <param name="context">The resolve context</param>
            /// <remarks>
            /// Resolve visitation push-phase events must be sequenced in the following order:
            /// 0) Context's NodePath needs to accumulate this resolve tree node
            /// 1) Attribute resolution phase event
            /// 2) Bounds resolution phase event
            /// 3) etc
            /// </remarks>
            private void BeginVisitation(Context context)
            {
                // Context must have NodePath already popped to second to last node
                // Push only so that if our attributes are changed our path is updated too
                context.Push(this);

                // Update attributes
                UpdateWorldAttributes(context);

                // Update bounds
                UpdateWorldBounds(context);
            }

            /// <summary>
            /// Perform tasks after calling <see cref="BeginVisitation"/>
            /// </summary>
            /// <param name="context">The resolve context</param>
            private void EndVisitation(Context context)
            {
                context.Pop();
            }

            #endregion

            #region Private methods

            /// <summary>
            /// Perform any gl rendering required
            /// </summary>
            /// <param name="context">The context within which this node is being rendered</param>
            private void RenderVisitation(RenderContext context)
            {
                if (!context.IsTraversedInRendering())
                {
                    return;
                }
                bool bRestoreViewCulling = false;
                bool bRestoreDetailCulling = false;
                if (context.IsParticipantInRendering())
                {
                    // Go through culling (of any form) only if node has nonzero bounds!
                    // WorldScale geom has zero bounds and can lead to false culling.
                    // It will also break Frozen NodePaths which have zero bounds at the moment!

                    if (!WorldBounds.IsZeroWorldRadius)
                    {
                        if (context.ViewCulling)
                        {
                            // View culling test. This will also set bInside.
                            // bInside is true iff node is definitely inside.
                            bool bInside = true;
                            // Nodes found fully outside the view are queued as pending resolve and
                            // skipped, so their stale attributes and bounds are resolved later
                            // rather than during this render.
                            if (ViewCull(context.View, out bInside))
                            {
                                // Definitely outside, buble it up to resolve stack.
                                context.Scene.AddPendingResolveNode(this);
                                return;
                            }
                            // When the node is fully inside the view, its whole subtree is inside
                            // too, so view culling is turned off for the descendants. It is turned
                            // back on after DerivedRender, so siblings are still culled.
                            if (bInside)
                            {
                                // Completely inside, no need to culling any more on sub-tree.
                                context.ViewCulling = false;
                                bRestoreViewCulling = true;
                            }
                        }

                        if (context.DetailCulling)
                        {
                            if (!GraphNode.CullingLimit)
                            {
                                if (DetailCull(context.View, context.DetailCullingSize))
                                {
                                    // Definitely outside, buble it up to resolve stack.
                                    context.Scene.AddPendingResolveNode(this);
                                    context.ViewCulling |= bRestoreViewCulling;
                                    return;
                                }
                            }
                            else
                            {
                                // In culling limit, culling should be disabled on children.
                                bRestoreDetailCulling = true;
                                context.DetailCulling = false;
                            }
                        }
                    }
                    
                    // A node with view placement always falls within the culling limit, so detail
                    // culling is turned off for its descendants.
                    if (Attributes.ViewPlacement && context.DetailCulling)
                    {
                        // Node will always be in culling limit so culling should be disabled on descendants.
                        bRestoreDetailCulling = true;
                        context.DetailCulling = false;
                    }
                }

                DerivedRender(context);

                // The culling flags are restored only when this node turned them off. A flag that
                // an ancestor turned off stays off.
                if (bRestoreViewCulling)
                {
                    context.ViewCulling = true;
                }
                if (bRestoreDetailCulling)
                {
                    context.DetailCulling = true;
                }
            }

            /// <summary>
            /// Performs the rendering of this node
            /// </summary>
            /// <param name="context">The context within which this node is being rendered</param>
            /// <remarks>
            /// This routine allows additional processing to be performed during the traversal of the
            /// resolve tree such as application of culling
            /// </remarks>
            internal void Render(RenderContext context)
            {
                if (Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive)
                {
                    Metrics.NumberOfItemsVisited.Instance.Increment();
                }

                BeginVisitation(context);
                RenderVisitation(context);
                EndVisitation(context);

                // This matches the ResolveNodeCountIncrementBy call in TreeGroup.DerivedRender. It
                // runs after the visit, including an early return from culling, so the pending
                // count reaches zero.
                context.Scene.ResolveNodeCountDecrement();
            }

            /// <summary>
            /// Perform any gl picking required
            /// </summary>
            /// <param name="context">The context within which this node is being picked</param>
            private void PickVisitation(PickContext context)
            {
                if (!context.IsTraversedInPicking())
                {
                    return;
                }

                // Don't pick items that are beyond a certain detail culling distance
                if (context.IsParticipantInPicking())
                {
                    if (context.View != null && context.DetailCulling && DetailCull(context.View, context.DetailCullingSize))
                    {
                        return;
                    }

                    // Performing point selection and the object in question has valid bounds.
                    if (!context.AreaSelection && !WorldBounds.IsZeroWorldRadius && HasAccurateBounds())
                    {
                        // Check if the item is within the selection area.
                        double distanceFromCenter = context.WorldRay.distanceTo(WorldBounds.Center);
                        double radius = WorldBounds.HasExtraScreenRadius ? WorldBounds.GetScreenBoundsInWorld(context.View).Radius : WorldBounds.Radius;
                        // For point picks, the node is rejected when the ray passes farther from
                        // the bounds center than the radius plus the ray radius converted from
                        // pixels to world units at that center.
                        if (distanceFromCenter > radius + context.WorldRay.radius * context.View.GetPixelSize(WorldBounds.Center))
                        {
                            return;
                        }
                    }
                    else if (context.AreaSelection)
                    {
                        // If an item is selectable and has been completely selected by area selection, then
                        // we don't have to further check its bounds. Travelling all the way down to the item
                        // doesn't really fruitful.
                        if (context.AreaSelectAccelerated && context.AreaSelection && context.CompletelyInsideSelection
                            && Attributes.Selectability == Display.Attributes.Selectability.SelectableComponentProxy)
                        {
                            return;
                        }

                        // Performing area selection. Check if item is inside the frustum.
                        // Items without accurate bounds are treated as partially inside.
                        BoundingGeometry.BGInside insideResult = HasAccurateBounds() ? WorldBounds.FrustumCheck(context.SelectionFrustum) : BoundingGeometry.BGInside.Partial;
                        if (insideResult == BoundingGeometry.BGInside.Outside)
                        {
                            return;
                        }
                        else if (context.AreaSelectAccelerated && insideResult == BoundingGeometry.BGInside.Full
                                 && Attributes.Selectability != Display.Attributes.Selectability.NotSelectable)
                        {
                            // Accelerated area selection. Item is inside the frustum and item is selectable..
                            PickItem newlyPickedItem = new PickItem(this, context.NodePath.CreateArray());
                            context.Result.Add(newlyPickedItem);
                            return;
                        }
                    }
                }

                DerivedPick(context);
            }

            /// <summary>
            /// Performs the picking of this node
            /// </summary>
            /// <param name="context">The context within which this node is being picked</param>
            /// <remarks>
            /// This routine allows additional processing to be performed during the traversal of the
            /// resolve tree such as application of culling, resolution of path dependent state, etc
            /// </remarks>
            internal void Pick(PickContext context)
            {
                BeginVisitation(context);
                PickVisitation(context);
                EndVisitation(context);
            }

            /// <summary>
            /// Perform any gl bounds required
            /// </summary>
            /// <param name="context">The context within which this node is being bounded</param>
            private void BoundsVisitation(BoundsContext context)
            {
                if (!context.IsTraversedInBounds(GraphNode))
                {
                    return;
                }

                TransformAttribute tAttr = this.Attributes.TransformAttribute;
                if (tAttr != null)
                {
                    context.PushWorldMatrix(tAttr.Transform);
                }

                DerivedBounds(context);

                if (tAttr != null)
                {
                    context.PopWorldMatrix();
                }
            }

            /// <summary>
            /// Performs the given bounds function in the context of this node
            /// </summary>
            /// <param name="context">The context within which this node is being bounded</param>
            /// <remarks>
            /// This routine allows additional processing to be performed during the traversal of the
            /// resolve tree such as application of culling, resolution of path dependent state, etc
            /// </remarks>
            internal void Bounds(BoundsContext context)
            {
                BeginVisitation(context);
                BoundsVisitation(context);
                EndVisitation(context);
            }
            #endregion

            #region Private methods

            /// <summary>
            /// Calculates the world attributes if necessary
            /// </summary>
            /// <param name="context">The resolve context</param>
            /// <remarks>
            /// The attributes may be up to date already in which case this method will do nothing
            /// i.e. it is idempotent.
            /// When actual attributes have been calculated, the attribute group on the member
            /// graph node is checked in case any of the attributes have changed. If any actual
            /// attributes have changed, the scene is notified so that it can sort it's respective
            /// visible view list. The updated world bounds are also calculated just before this update.
            /// The calculated world attributes are stored implicitly in the Attributes member.
            /// </remarks>
            private void UpdateWorldAttributes(Context context)
            {
                // VisibilityChange is reset on every visit, so a caller never sees a leftover
                // value from another node, even when this node skips resolution.
                context.VisibilityChange = false;
                if (!context.NeedUpdateAttributes())
                {
                    return;
                }

                // Resolution runs when either the world attributes or the dynamic composite flag
                // is dirty.
                if (!WorldAttributesDirty && !DynamicCompositeDirty)
                {
                    return;
                }

                Display.Events.TreeNodeEventContext eventContext = new Display.Events.TreeNodeEventContext(this.Top, this.Parent as TreeGroup,
                                                                                                            this, this.mDirtyFlags);
                this.Events.FireAttributesResolved(eventContext);

                if (Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive)
                {
                    Metrics.NumberOfAttributesEvaluated.Instance.Increment();
                }

                // Record whether the node was visible before we re-evaluate attributes
                //
                bool wasVisible = mAttributes != null ? mAttributes.Visible : false;

                //
                // Clear old data
                //

                mAttributes = null;

                //
                // Now get the real data from the fragments
                //

                Attributes.Attributes pathAttributes = GraphNode.GetAttributesByNodePath(context.NodePath);
                if (mParent == null)
                {
                    mUnqualifiedAttributes = pathAttributes;
                }
                else
                {
                    // First, remove overriden attributes from parent's unqualified attributes.
                    // This way, we still apply root level parent attributes per node.
                    // For example,
                    // //group -|- attributeGroup(A1)
                    //         |- attributeGroup(A2)
                    //         |- //node1
                    //         |- //node2
                    //
                    // We need to apply A1 differently on both node1 and node2, however, parent of node1
                    // and node2 are the same. When we apply attributes, attribute apply algorithm will remove,
                    // overridden attribute group and look at the inclusions, which is parent attributes in most cases.
                    // (i.e. parent attributes will be applied to node1 and node2 as many times as root level attribute
                    // groups applied.)
                    // To avoid this, prior to parent attributes applications, remove overridden attributes first.
                    Attributes.Attributes pathUnqualified = new Attributes.Attributes(Parent.UnqualifiedAttributes);
                    // Disabled attributes are never passed down from the parent. Each node's own
                    // disabled attributes are applied to the copy of the parent's set in the loop
                    // below.
                    pathUnqualified.Remove(Display.Attributes.Attribute.AttributeTypes.Disabled);
                    if (pathAttributes.Count > 0 && pathAttributes.DisabledAttribute != null)
                    {
                        Attributes.Attributes.Iterator iterator = context.DisabledAttributesIterator;
                        try
                        {
                            iterator.PushSource(pathAttributes);
                            iterator.Reset();
                            Attributes.Attribute attr;
                            while (pathUnqualified != null && iterator.GetNext(out attr))
                            {
                                Attributes.DisabledAttribute disabledAttr = attr as Attributes.DisabledAttribute;
                                // A disabled attribute applies when it has no override path, or
                                // when its override path is included in the current path.
                                if (disabledAttr == null || disabledAttr.OverridePath == null ||
                                    context.NodePath.Includes(disabledAttr.OverridePath))
                                {
                                    // The loop runs from the end, so removing an entry does not
                                    // shift indices that are still to be checked.
                                    for (int i = pathUnqualified.Count - 1; disabledAttr != null && i >= 0; --i)
                                    {
                                        if (disabledAttr.Disables(pathUnqualified[i]))
                                        {
                                            pathUnqualified.Remove(pathUnqualified[i]);
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            iterator.PopSource();
                        }
                    }

                    if (pathAttributes.Count > 0)
                    {
                        mUnqualifiedAttributes = pathUnqualified.ApplyTo(context.View, context.NodePath, pathAttributes,
                                                                         null, pathAttributes.Qualifications,
                                                                         Display.Attributes.Attribute.AttributeClassifications.Standard, true,
                                                                         context);
                    }
                    else
                    {
                        mUnqualifiedAttributes = pathUnqualified;
                    }
                }

                // Filter using the attribute service
                //
                Display.Services.AttributeService attributeService = Display.Services.AttributeService.Instance;
                if (attributeService != null)
                {
                    Attributes.Attributes toRemove = null;
                    attributeService.FilterAttributes(this, mUnqualifiedAttributes, out toRemove);
                    // The filtered output replaces the unqualified set, so from here on it may be
                    // null. The checks below allow for that.
                    mUnqualifiedAttributes = toRemove;
                }

                if (mUnqualifiedAttributes != null && mUnqualifiedAttributes.HasQualifications)
                {
                    // We have to do another pass clean-up - iterate over the attributes and
                    // extract only those attributes that are fully qualified and store them in
                    // a copy of the unqualified attributes to construct our actual (fully resolved)
                    // attributes for this node...
                    //

                    // Only interested in common attributes
                    //

                    // Add second pass
                    mAttributes = new Attributes.Attributes();
                    Attributes.Attributes lessQualified = null;
                    for (int i = 0; i < mUnqualifiedAttributes.Count; ++i)
                    {
                        // Only attributes that qualify on the set's combined qualifications are
                        // kept. Those that still carry qualifications are applied in a second pass
                        // over the plain ones.
                        if (mUnqualifiedAttributes[i].QualifiesOn(mUnqualifiedAttributes.Qualifications))
                        {
                            if (mUnqualifiedAttributes[i].HasQualifications)
                            {
                                if (lessQualified == null)
                                {
                                    lessQualified = new Attributes.Attributes();
                                }
                                lessQualified.Add(mUnqualifiedAttributes[i]);
                            }
                            else
                            {
                                mAttributes.Add(mUnqualifiedAttributes[i]);
                            }
                        }
                    }

                    // Apply the remaining qualifications
                    //
                    if (lessQualified != null)
                    {
                        mAttributes = lessQualified.ApplyTo(context.View, context.NodePath, mAttributes,
                                                            null, mAttributes.Qualifications,
                                                            Display.Attributes.Attribute.AttributeClassifications.All, false,
                                                            context, true);
                    }
                }
                else
                {
                    mAttributes = mUnqualifiedAttributes;
                }

                // It's possible that attribute resolution resulted in the
                // node becoming visible or invisible (some algorithms do this
                // as a means of hiding and showing fragments).
                Scene scn = context.NodePath.First.Scene;
                // This runs before the dirty flags are cleared, so view-dependent lists reflect
                // the newly resolved attributes.
                scn.UpdateViewDependentList(this, false);    // First call this function again to make sure view dependent attribute are on the list.

                // Clearing WorldAttributesDirty also clears PropagateAttributesDirty, which lets a
                // later SetWorldAttributesDirty walk the children again.
                WorldAttributesDirty = false;
                DynamicCompositeDirty = false;

                // Determine whether visibility has changed
                context.VisibilityChange = (wasVisible != mAttributes.Visible);

                eventContext.AdvanceTiming();
                this.Events.FireAttributesResolved(eventContext);
            }

            /// <summary>
            /// Calculates the world bounds if necessary
            /// </summary>
            /// <param name="context">The resolve context</param>
            internal void UpdateWorldBounds(Context context)
            {
                // Nothing to do if world unqualified bounds are up to date
                if (!WorldBoundsDirty)
                {
                    return;
                }

                Display.Events.TreeNodeEventContext eventContext = new Display.Events.TreeNodeEventContext(this.Top, this.Parent as TreeGroup,
                                                                                                            this, this.mDirtyFlags);
                Events.FireBoundsUpdated(eventContext);

                if (Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive)
                {
                    Metrics.NumberOfBoundsEvaluated.Instance.Increment();
                }

                //
                // Get world space bounds
                //
                bool boundsInvalid = false;                 // assume that bounds are valid

                // Validate bounds (defer for groups and viewports but compute without deferrment for other tree nodes)
                Instance instance = null;
                Viewport viewport = null;
                bool boundsFromGeometry = false;
                if ((this.Attributes.AttributeTypes & Display.Attributes.Attribute.AttributeTypes.WorldBounds) > 0)
                {
                    if ((instance = GraphNode as Instance) != null
                        || (viewport = GraphNode as Viewport) != null)
                    {
                        if (instance != null)
                        {
                            // Instances and viewports with a WorldBounds attribute take their
                            // bounds from their geometry and transform them by this node's own
                            // world transform. Other nodes use the bounds utility and the parent's
                            // transform.
                            mWorldBounds.CopyFrom(instance.Geometry.Bounds);
                            mWorldBounds.Transform(this.Attributes.Transform);

                        }
                        else if (viewport != null)
                        {
                            mWorldBounds.CopyFrom(viewport.Shape.Geometry.Bounds);
                            mWorldBounds.Transform(this.Attributes.Transform);
                        }
                        boundsFromGeometry = true;
                    }
                }

                // Path bounds are transformed by the parent's transform attribute only. The root
                // keeps the bounds exactly as the utility returns them.
                if (!boundsFromGeometry)
                {
                    // Compute world bounds using the bounds utility
                    mWorldBounds.CopyFrom(mGraphNode.GetBoundsByNodePath(context.NodePath, out boundsInvalid));

                    // If this node has a parent...
                    if (mParent != null)
                    {
                        // Transform bounds by transformation on parent
                        TransformAttribute parentTransform = mParent.Attributes.TransformAttribute;
                        if (parentTransform != null)
                        {
                            mWorldBounds.Transform(parentTransform.Transform);
                        }
                    }
                }

                // The flag is cleared only after the bounds are stored, so the post-timing event
                // sees a clean node.
                WorldBoundsDirty = false;
                eventContext.AdvanceTiming();
                Events.FireBoundsUpdated(eventContext);
            }

            /// <summary>
            /// Whether it's fully outside view. It also returns an bInside flag which indicates whether it's compleletly inside view.
            /// </summary>
            /// <param name="view">The view against which we test.</param>
            /// <param name="bInside">Is completely inside view.</param>
            /// <returns>True if it's completely outside view, otherwise false.</returns>
            internal bool ViewCull(Common.View view, out bool bInside)
            {
                // Primitives and other objects without accurate bounds should
                // not be culled.
                if (!HasAccurateBounds())
                {
                    bInside = false;
                    return false;
                }

                Display.Common.Bounds screenSpaceWorldBounds = WorldBounds.GetScreenBoundsInWorld(view);
                BoundingGeometry.BGInside renderInside = view.Frustum.inside(screenSpaceWorldBounds);
                bInside = renderInside == BoundingGeometry.BGInside.Full;
                return renderInside == BoundingGeometry.BGInside.Outside;
            }

            /// <summary>
            /// Apply detail culling.
            /// </summary>
            /// <param name="view">View for culling.</param>
            /// <param name="detailCullingSize">Culling distance hint in pixels</param>
            /// <returns>True if it's completely outside view, otherwise false.</returns>
            internal bool DetailCull(Common.View view, float detailCullingSize)
            {
                if (HasAccurateBounds() && !mWorldBounds.IsZeroRadius)
                {
                    // A node is detail-culled when the view's pixel size times detailCullingSize
                    // exceeds its radius plus any extra screen radius scaled by point size. For
                    // example pixel size 0.01 and a culling size of 4 give 0.04, so a node of
                    // radius 0.03 with no extra screen radius is culled.
                    return view.GetPixelSize(mWorldBounds.Center) * detailCullingSize >
                            mWorldBounds.Radius + (mWorldBounds.HasExtraScreenRadius ? mWorldBounds.ExtraScreenRadius * view.GetPointSize(mWorldBounds.Center) : 0.0);
                }

                return false;
            }

            /// <summary>
            /// Check if node's bound are accurate
            /// </summary>
            protected virtual bool HasAccurateBounds()
            {
                // Bounds count as inaccurate when they have extra screen radius or the node has
                // view placement. Such nodes are never culled by view or detail culling.
                return !WorldBounds.HasExtraScreenRadius && (Attributes.AttributeTypes & Display.Attributes.Attribute.AttributeTypes.ViewPlacement) == 0;
            }

            /// <summary>
            /// Get the node path to this node.
            /// </summary>
            /// <returns>The node path to this node.</returns>
            public NodePath GetNodePath()
            {
                NodePath nodePath = null;

                if (mParent == null)
                {
                    nodePath = new NodePath(mGraphNode._StorageProvider);
                }
                else
                {
                    nodePath = mParent.GetNodePath();
                }

                nodePath.PushLast(mGraphNode);

                return nodePath;
            }

            /// <summary>
            /// True if node is dirty.
            /// </summary>
            public bool Dirty
            {
                get
                {
                    return WorldAttributesDirty || DynamicCompositeDirty || WorldBoundsDirty;
                }
            }

            /// <summary>
            /// When the node is dirty, Traversal limitations need to be invalidated.
            /// </summary>
            private void OnDirty()
            {
                // When dirty, we need to invalidate the traversal limitations.
                InvalidateTraversalLimitationsCache();

                var sc = Top.GraphNode.Scene;
                if (sc != null)
                {
                    // A node is queued for resolve only when its parent is clean or absent. A
                    // dirty parent is already queued and reaches this node while resolving its own
                    // subtree.
                    if (Parent == null || !Parent.Dirty)
                    {
                        sc.AddResolveNode(this);
                    }
                }
            }

            /// <summary>
            /// Whether to do deferred resolve on the node.
            /// </summary>
            internal bool NeedToResolve
            {
                get
                {
                    return mNeedToResolve;
                }
                set
                {
                    mNeedToResolve = value;
                }
            }

            /// <summary>
            /// Adds a traversal limitation to the cached traversal limitation list.
            /// </summary>
            /// <param name="traversalLimitation">The traversal limitation to cache.</param>
            internal void AddToTraversalLimitationsCache(TraversalLimitation traversalLimitation)
            {
                // A null limitation is ignored.
                if (traversalLimitation == null)
                {
                    return;
                }

                if (mTraversalLimitationsCache == null)
                {
                    mTraversalLimitationsCache = new List<TraversalLimitation>();
                }

                mTraversalLimitationsCache.Add(traversalLimitation);
            }

            /// <summary>
            /// Clears the cached traversal limitation list.
            /// </summary>
            internal void InvalidateTraversalLimitationsCache()
            {
                if (mTraversalLimitationsCache == null)
                {
                    return;
                }

                // Setting the cache to null makes the next add allocate a fresh list.
                mTraversalLimitationsCache.Clear();
                mTraversalLimitationsCache = null;
            }
            #endregion

            #region Protected members
            /// <summary>
            /// Graph node that this is mirroring
            /// </summary>
            private Node mGraphNode;

            /// <summary>
            /// Parent pointer
            /// </summary>
            private TreeNode mParent;

            /// <summary>
            /// World unqualified bounds of this node only
            /// </summary>
            private Display.Common.Bounds mWorldBounds;

            /// <summary>
            /// World unqualified attributes for this node
            /// </summary>
            private Attributes.Attributes mUnqualifiedAttributes;

            /// <summary>
            /// World attributes for this node
            /// </summary>
            private Attributes.Attributes mAttributes;

            /// <summary>
            /// Renderer cache for this node.
            /// </summary>
            private ITreeNodeCache mCache;

            /// <summary>
            /// Instantiatable object ids. Includes object ids from the parent node.
            /// </summary>
            private Dictionary<Guid, ObjectId> mInstantiatableObjectIds = null;

            /// <summary>
            /// Bit field to indicate whether the node has been visited in resolve.
            /// </summary>
            private bool mVisitedInResolve = false;

            /// <summary>
            /// Bit field to indicate which direction dirty flags may be propagated.
            /// </summary>
            private PropagateDirtyFlags mPropagateDirtyFlags = PropagateDirtyFlags.None;

            /// <summary>
            /// Whether we need to go into the sub-tree in deferred resolve.
            /// </summary>
            private bool mNeedToResolve = false;

            /// <summary>
            /// Cached traversal limitation list.
            /// </summary>
            private List<TraversalLimitation> mTraversalLimitationsCache = null;

            // Offset of how many bits to bit-shift the guid pair's index values when combining the binder object ids.
            // Each object id is 4 bytes, where the 2 least significant bytes are for reserved ids for object finder.
            // This leaves 2 bytes for storage binder ids.
            private const int ObjectIdOffset = 16;
            #endregion
        }

        /// <summary>
        /// A group node on the resolve tree
        /// </summary>
        /// <remarks>
        /// TreeGroup is a collection of zero or more TreeNodes where the parent-child
        /// relationship mirrors that of the Group to TreeGroup relationship. Like Group,
        /// Viewport and ViewportTree inherit from this type.
        /// </remarks>
        public class TreeGroup : TreeNode, System.Collections.Generic.IEnumerable<TreeNode>
        {

            #region Public methods

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="graphNode">The node with which this node is connected</param>
            /// <param name="parent">The parent of this tree node</param>
            public TreeGroup(Node graphNode, TreeNode parent)
                : base(graphNode, parent)
            {
            }


            /// <see cref="TreeNode.DynamicCompositeDirty">
            public override bool DynamicCompositeDirty
            {
                set
                {
                    if (value == DynamicCompositeDirty)
                    {
                        return;
                    }

                    base.DynamicCompositeDirty = value;

                    // Propagate dynamic composite dirty to its children to update frozen path fragment.
                    if (value && mlstChildren != null)
                    {
                        foreach (TreeNode child in mlstChildren)
                        {
                            child.DynamicCompositeDirty = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Mark the node and its sub-tree as <see cref="Resolve.TreeNode.WorldAttributesDirty"/> and as
            /// <see cref="Resolve.TreeNode.WorldBoundsDirty"/> based on the dirty flags given.
            /// </summary>
            /// <param name="dirtyFlags">The dirty flags.</param>
            public override void SetWorldAttributesDirty(DirtyFlags dirtyFlags)
            {
                // The base call runs only when it adds something: attributes not yet dirty, or
                // bounds not yet dirty while the flags ask for both attributes and bounds
                // attributes. This stops repeated events and repeated dirty marks during a single
                // propagation.
                if (!WorldAttributesDirty || (!WorldBoundsDirty &&
                    (dirtyFlags & (DirtyFlags.AttributesDirty | DirtyFlags.BoundsAttributeDirty)) == (DirtyFlags.AttributesDirty | DirtyFlags.BoundsAttributeDirty)))
                {
                    base.SetWorldAttributesDirty(dirtyFlags);
                }

                // Set children's world attributes or world bounds dirty if appropriate.
                if (mlstChildren != null && (DirtyFlags.TraverseDown & dirtyFlags) == 0)
                {
                    bool bChildrenPropagateDirtied = false;

                    // The propagate flags record that this subtree was already walked for this
                    // kind of dirtiness, so children are visited once per kind. They are cleared
                    // when the node's attributes or bounds are resolved clean again.
                    if (!PropagateAttributesDirty)
                    {
                        PropagateAttributesDirty = true;
                        bChildrenPropagateDirtied = true;
                    }

                    if (!PropagateBoundsAttributeDirty &&
                        (dirtyFlags & (DirtyFlags.AttributesDirty | DirtyFlags.BoundsAttributeDirty)) == (DirtyFlags.AttributesDirty | DirtyFlags.BoundsAttributeDirty))
                    {
                        PropagateBoundsAttributeDirty = true;
                        bChildrenPropagateDirtied = true;
                    }

                    if (bChildrenPropagateDirtied)
                    {
                        foreach (TreeNode child in mlstChildren)
                        {
                            child.SetWorldAttributesDirty(dirtyFlags);
                        }
                    }
                }
            }

            #endregion


            internal override void DerivedRender(RenderContext context)
            {
                UpdateChildList();
                LinkedList<TreeNode> fromScopeedChildList = context.GetChildrenInLimitedScope(mlstChildren); ;
                
                if (fromScopeedChildList == null || fromScopeedChildList.Count <= 0)
                {
                    return;
                }
                // The count is raised by the number of children before any of them is handed to
                // the thread pool. Each child's Render lowers it again once it is done.
                context.Scene.ResolveNodeCountIncrementBy(fromScopeedChildList.Count);
                foreach (var child in fromScopeedChildList)
                {
                    ResolveThreadPool.Instance.Process(child, context);
                }
            }
            internal override void DerivedPick(PickContext context)
            {
                UpdateChildList();
                LinkedList<TreeNode> fromScopeedChildList = context.GetChildrenInLimitedScope(mlstChildren); ;

                if (fromScopeedChildList == null)
                {
                    return;
                }

                foreach (var child in fromScopeedChildList)
                {
                    child.Pick(context);
                }
            }
            internal override void DerivedBounds(BoundsContext context)
            {
                UpdateChildList();
                LinkedList<TreeNode> fromScopeedChildList = context.GetChildrenInLimitedScope(mlstChildren); ;

                if (fromScopeedChildList == null)
                {
                    return;
                }

                // Return if the node only has worldscale geometry as it's contents. In that case, its bounds will have a zero radius
                if (context.FilterWorldScaleGeom && !WorldBounds.HasExtraScreenRadius)
                {
                    return;
                }

                foreach (var child in fromScopeedChildList)
                {
                    child.Bounds(context);
                }
            }

            /// <summary>
            /// Method adds a graph node to be represented by a new child TreeNode
            /// </summary>
            /// <param name="graphNode">The graph node that should be appended.</param>
            public void AddChildNode(Node graphNode)
            {
                if (graphNode == null)
                {
                    throw new System.ArgumentNullException();
                }
                if (mlstPendingGraphNodes == null)
                {
                    mlstPendingGraphNodes = new LinkedList<Node>();
                }
                // Adding the same pending graph node twice throws. Children that are already
                // created are not checked.
                if (mlstPendingGraphNodes.Find(graphNode) != null)
                {
                    throw new System.ArgumentException();
                }

                // The child is only queued here. Its TreeNode is created by UpdateChildList on the
                // next render, pick or bounds pass.
                mlstPendingGraphNodes.AddLast(graphNode);
            }

            /// <summary>
            /// Removes the child TreeNode of specified graph node
            /// </summary>
            /// <param name="child">The child tree node to be removed</param>
            /// <remarks>
            /// This method calls ClearParent() on the child
            /// </remarks>
            private void _ShareRemoveChild(TreeNode child)
            {
                TreeGroup childGroup = child as TreeGroup;
                if (childGroup != null)
                {
                    childGroup._RemoveAllChildren();
                }

                // Remove all of our path's entries from affected attribute groups
                NodePath childNodePath = child.NodePath;
                IEnumerable<AttributeGroup> attrGroups = child.GraphNode.AttributeGroupsForPath(childNodePath);
                if (attrGroups != null)
                {
                    // Foreach attribute group, remove our path
                    // Copy collection in case a removal only leaves one path
                    // so as not to modify a collection in use
                    List<AttributeGroup> copy = new List<AttributeGroup>(attrGroups);
                    foreach (AttributeGroup attrGroup in copy)
                    {
                        attrGroup.Remove(childNodePath);
                    }
                }

                // Don't invoke SetWorldAttributesDirty as it was determined
                // that it was innapropriate to re-resolve - that the path
                // had not actually changed.

                Display.Events.TreeNodeEventContext eventContext = new Display.Events.TreeNodeEventContext(this.Top, this,
                                                                                                            child, DirtyFlags.AttributesDirty);
                Events.FireNodeRemoved(eventContext);
                child.Events.FireNodeRemoved(eventContext);

                // If the child appears to be a light then remove it immediately from the potential and 
                // visible light lists in the scene
                // Rather than relying on some custom code for path removal, re-use what already works
                //
                Display.Scene.Scene scene = this.Top.GraphNode.Scene;
                if (scene != null)
                {
                    // Passing true takes the child off the scene's view-dependent lists. Its
                    // resolve and pending entries are removed next, so queued work never touches a
                    // detached node.
                    scene.UpdateViewDependentList(child, true);

                    // Immediately remove the node from the resolve node list so that any
                    // queued resolution also gets cancelled
                    //
                    scene.RemoveResolveNode(child);

                    // Also, immediately remove the node from the pending resolve node list so that
                    // any queued resolution doesn't get resolved
                    //
                    scene.RemovePendingResolveNode(child);

                }

                // Remove the child from the list
                mlstChildren.Remove(child);

                eventContext.AdvanceTiming();
                Events.FireNodeRemoved(eventContext);
                child.Events.FireNodeRemoved(eventContext);

                // The parent link is cleared last, so the post-removal events can still reach Top
                // through this child.
                child.ClearParent();

            }

            /// <summary>
            /// Removes all child TreeNodes
            /// </summary>
            private void _RemoveAllChildren()
            {
                if (mlstChildren != null)
                {
                    // The list is copied first, because _ShareRemoveChild removes entries from
                    // mlstChildren during the loop.
                    System.Collections.Generic.List<TreeNode> temp = new System.Collections.Generic.List<TreeNode>(mlstChildren);
                    foreach (var child in temp)
                    {
                        _ShareRemoveChild(child);
                    }
                }
            }
            /// <summary>
            /// Removes the child TreeNode of specified graph node
            /// </summary>
            /// <param name="graphNode">The graph node whos tree equivalent should be removed</param>
            /// <remarks>
            /// This method calls ClearParent() on the child
            /// </remarks>
            public void RemoveChildNode(Node graphNode)
            {
                if (graphNode == null)
                {
                    throw new System.ArgumentNullException();
                }

                // If the graph node was still pending, removing it from the pending list is
                // enough. An existing child is searched for only when it was not pending. When no
                // node was ever pending, nothing is removed.
                if (mlstPendingGraphNodes != null
                    && !mlstPendingGraphNodes.Remove(graphNode))
                {
                    if (mlstChildren != null)
                    {
                        foreach (var child in mlstChildren)
                        {
                            if (child.GraphNode == graphNode)
                            {
                                _ShareRemoveChild(child);
                                break;
                            }
                        }
                    }
                }
            }

            private void UpdateChildList()
            {
                if (mlstPendingGraphNodes == null || mlstPendingGraphNodes.Count == 0)
                {
                    return;
                }
                if (mlstChildren == null)
                {
                    mlstChildren = new LinkedList<TreeNode>();
                }

                TreeNode lastCreatedNode = null;
                foreach (var graphNode in mlstPendingGraphNodes)
                {
                    // Viewport is checked before Group. If any other node type reaches this chain,
                    // lastCreatedNode keeps its previous value.
                    if (graphNode is Viewport)
                    {
                        lastCreatedNode = new TreeViewport(graphNode, this);

                    }
                    else if (graphNode is Group)
                    {
                        lastCreatedNode = new TreeGroup(graphNode, this);
                    }
                    else if (graphNode is Instance)
                    {
                        lastCreatedNode = new TreeInstance(graphNode, this);
                    }
                    else if (graphNode is LightInstance)
                    {
                        lastCreatedNode = new TreeLightInstance(graphNode, this);

                    }
                    // Append or insert the child
                    Display.Events.TreeNodeEventContext eventContext = new Display.Events.TreeNodeEventContext(this.Top, this,
                                                                                                                lastCreatedNode, DirtyFlags.AttributesDirty);
                    Events.FireNodeAdded(eventContext);

                    // The node is added between the pre-timing and post-timing events, so handlers
                    // see the list as it was before and after the add.
                    mlstChildren.AddLast(lastCreatedNode);

                    eventContext.AdvanceTiming();
                    Events.FireNodeAdded(eventContext);
                }

                // All children now have corresponding TreeNode's
                mlstPendingGraphNodes.Clear();
            }

            #region IEnumerable<TreeNode> Members

            System.Collections.Generic.IEnumerator<TreeNode> System.Collections.Generic.IEnumerable<TreeNode>.GetEnumerator()
            {
                // A group with no children yet yields an empty enumerator instead of null.
                if (mlstChildren == null)
                {
                    return new Autodesk.Catalyst.Components.Core.Utility.EmptyEnumerator<TreeNode>();
                }
                return mlstChildren.GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                if (mlstChildren == null)
                {
                    return new Autodesk.Catalyst.Components.Core.Utility.EmptyEnumerator<TreeNode>();
                }
                return mlstChildren.GetEnumerator();
            }

            #endregion
            /// <summary>
            /// List of pending nodes to be added the child list
            /// </summary>
            private System.Collections.Generic.LinkedList<Node> mlstPendingGraphNodes;
            /// <summary>
            /// List of children
            /// </summary>
            private System.Collections.Generic.LinkedList<TreeNode> mlstChildren;
        }
    }
}
