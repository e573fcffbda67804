namespace Autodesk.Catalyst.Components.Display.Scene
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Metrics;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Analyses;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Events;
    using Autodesk.Catalyst.Components.Display.Metrics;
    using Autodesk.Catalyst.Components.Display.Renderer;
    using Autodesk.Catalyst.Components.Display.Scene.Resolve;
    using Autodesk.Catalyst.Components.Display.Services;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

    /// <summary>
    /// The scene class represents the object that roots resolve graph.
    /// </summary>
    public class Scene : StorageObject, IVisitable, IDirtyTarget, IDisposable
    {
        #region Statics
        /// <summary>
        /// Retrieves the scene's TreeNode from a Path.
        /// </summary>
        /// <param name="path"> The PathedObject from where to retrieve the tree node. </param>
        /// <returns> The PathdObject's scene TreeNode. </returns>
        public static TreeNode GetTreeNodeFromPath(PathedObject path)
        {
            return GetTreeNodeFromPath(path.ToArray());
        }

        /// <summary>
        /// Retreives the scene's TreeNode from the array path.
        /// </summary>
        /// <param name="nodePath"> The NodePath from where to retrieve the TreeNode relative to. </param>
        /// <returns> The PathdObject's scene TreeNode. </returns>
        internal static TreeNode GetTreeNodeFromPath(object[] nodePath)
        {
            // Treat the last entry as the leaf. A null path passes 0, and the callee returns null
            // for it.
            return GetTreeNodeFromPath(nodePath, nodePath == null ? 0 : nodePath.Length - 1);
        }

        internal static NodePath NodePathFromObjArray(object[] nodePath, int length)
        {
            NodePath node = new NodePath(GlobalStorageProvider.Instance);
            // A length of 0 gives an empty path. Otherwise at most length entries are pushed.
            // Non-Node entries are pushed as null.
            if (length == 0) return node;
            int index = 0;
            foreach (object obj in nodePath)
            {
                Node n = obj as Node;
                node.PushLast(n);
                index++;

                if (index == length)
                {
                    break;
                }
            }
            return node;
        }

        internal static TreeNode GetTreeNodeFromPath(object[] nodePath, int leafIdx)
        {
            TreeNode retval = null;

            if (null == nodePath || 0 == nodePath.Length)
            {
                return null;
            }

            // Clamp the leaf index into the path's range, so callers may pass any index.
            if (leafIdx >= nodePath.Length)
            {
                leafIdx = nodePath.Length - 1;
            }

            if (leafIdx < 0)
            {
                leafIdx = 0;
            }

            Node leaf = nodePath[leafIdx] as Node;
            if (null != leaf)
            {
                // A node can appear under several tree nodes. The one chosen is the first whose
                // path ends with the given prefix, up to and including the leaf.
                NodePath nodeDef = NodePathFromObjArray(nodePath, leafIdx + 1);

                foreach (TreeNode n in leaf.TreeNodes)
                {
                    if (n.NodePath.EndsWith(nodeDef))
                    {
                        retval = n;
                        break;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns world bounds vector defined by the node path
        /// </summary>
        /// <param name="view"> The View object in corresponding to the scene. </param>
        /// <param name="nodePath"> The node path. </param>
        /// <returns> The world bounds vector. </returns>
        public static Bounds GetWorldBoundsFromPath(View view, object[] nodePath)
        {
            Bounds retVal = null;

            TreeNode node = GetTreeNodeFromPath(nodePath);

            // An unresolved path yields a fresh bounds with zero world radius instead of null.
            if (null == node)
            {
                retVal = new Bounds(GlobalStorageProvider.Instance);
                retVal.ZeroWorldRadius();
            }
            else
            {
                retVal = node.WorldBounds;
            }

            return retVal;
        }

        /// <summary>
        /// Transforms a window point to the world position using the node path.
        /// </summary>
        /// <param name="nodePath">The node path.</param>
        /// <param name="ptIn">The pt in.</param>
        /// <returns>The viewport point in world space.</returns>
        public static Point3d TransformViewportPointToWorld(object[] nodePath, Point3d ptIn)
        {
            Point3d world = ptIn;

            int viewportIdx = 0;
            // Each pass maps the point out of one viewport's space into its parent space, then
            // trims the path to end at that viewport. The loop stops once no viewport remains
            // above, which happens when viewportIdx comes back as -1.
            while (viewportIdx >= 0)
            {
                Matrix3d viewportMatrix = GetViewportWorldTransformFromPath(nodePath, out viewportIdx);

                // With viewportIdx at -1 the new path has zero length. That is harmless, because
                // the loop ends after this pass.
                object[] newPath = new object[viewportIdx + 1];
                Array.Copy(nodePath, newPath, newPath.Length);
                nodePath = newPath;

                if (viewportIdx > -1)
                {
                    // Okay we found the viewport now get the inverted viewport transform from viewport NDC to World
                    Viewport viewPort = nodePath[viewportIdx] as Viewport;
                    if (null != viewPort)
                    {
                        if (null != viewPort.View)
                        {
                            // Work on a copy of the view, so that MatchAspect below does not
                            // change the viewport's own view.
                            View view = new View(GlobalStorageProvider.Instance);
                            view.CopyFrom(viewPort.View);

                            Bounds boundsViewport = viewPort.Shape.Geometry.Bounds;

                            Point3d bottomLeft, topRight;
                            boundsViewport.GetAxisAlignedBounds(out bottomLeft, out topRight);
                            Vector3d xAxis = topRight - bottomLeft;

                            Matrix3d scaleVectorMatrix = new Matrix3d(true);

                            Point3d xyCenter = bottomLeft + (xAxis / 2);
                            xyCenter.z = bottomLeft.z;

                            // Match the camera's aspect to the viewport shape. For example, a 4 by
                            // 2 shape gives an aspect of 2.
                            view.MatchAspect(xAxis.x / xAxis.y);

                            Matrix3d centerPointMatrix = new Matrix3d(xyCenter);
                            // The viewport shape spans NDC from -1 to 1 in x and y, so it scales
                            // by half its size. For example, a width of 4 scales NDC x by 2, and
                            // the result is centered on the shape's bottom-center point.
                            scaleVectorMatrix.scale(xAxis.x / 2.0, xAxis.y / 2.0, xAxis.z);

                            // Combine to get the right viewing matrix for our viewport NDC point
                            viewportMatrix = view.ViewToNormalizedDevice * view.WorldToView * viewportMatrix;
                            // The transforms apply right to left: content to world, world to view,
                            // view to NDC, NDC to shape-local, then the shape placement.
                            viewportMatrix = centerPointMatrix * scaleVectorMatrix * viewportMatrix;
                        }
                    }
                }

                world = viewportMatrix * world;
            }

            return world;
        }

        /// <summary>
        /// Gets the viewport world transform from path.
        /// </summary>
        /// <param name="nodePath">The node path.</param>
        /// <param name="viewportIdx">Index of the viewport.</param>
        /// <returns>Matrix</returns>
        public static Matrix3d GetViewportWorldTransformFromPath(object[] nodePath, out int viewportIdx)
        {
            viewportIdx = -1;

            LinkedList<Node> notCachedNodes = null;
            Matrix3d localToWorld = Matrix3d.Identity;

            int idx = nodePath == null ? -1 : nodePath.Length - 1;
            int searchEndIdx = idx;

            TreeNode leaf = null;
            // Walk from the leaf toward the root. Stop at the first tree node whose world
            // attributes are clean, since its cached transform already holds everything above it.
            // Each node passed on the way is queued for manual composition.
            while (idx >= 0)
            {
                // A viewport below the leaf ends the walk, because transforms above a viewport
                // belong to a different coordinate space. The leaf itself is exempt, so a path
                // ending in a viewport still gets that viewport's own transform.
                if (idx != searchEndIdx && nodePath[idx] is Viewport)
                {
                    viewportIdx = idx;
                    break;
                }

                leaf = GetTreeNodeFromPath(nodePath, idx);

                if (null != leaf && false == leaf.WorldAttributesDirty)
                {
                    TransformAttribute ta = leaf.Attributes.TransformAttribute;
                    // A clean tree node without a transform attribute stops the walk and leaves
                    // the identity matrix as its base.
                    if (null == ta)
                    {
                        // Something wrong. Assume idenity
                        break;
                    }
                    else
                    {
                        localToWorld = ta.Transform;
                        break;
                    }
                }

                Node node = null;
                if (null != leaf)
                {
                    node = leaf.GraphNode;
                }
                else
                {
                    // Without a tree node, the raw path entry is used. Entries that are not Node
                    // instances are skipped and contribute no transform.
                    node = nodePath[idx] as Node;
                }
                idx--;

                if (null != node)
                {
                    if (null == notCachedNodes)
                    {
                        notCachedNodes = new LinkedList<Node>();
                    }
                    // AddFirst keeps the queue ordered root to leaf. This is the order in which
                    // the transforms are multiplied below.
                    notCachedNodes.AddFirst(node);
                }
            }

            // Continue scanning upward only to locate a viewport, when the transform walk stopped
            // before reaching one. The entry at the stop index is not counted.
            searchEndIdx = idx;
            for (; idx >= 0 && -1 == viewportIdx; idx--)
            {
                if (searchEndIdx != idx && nodePath[idx] is Viewport)
                {
                    viewportIdx = idx;
                    break;
                }
            }

            if (null != notCachedNodes)
            {
                // Composition extends the path of the cached tree node, or starts from an empty
                // path. The first queued node may already be that path's last entry, so the check
                // below avoids pushing it twice.
                NodePath currentPath = null == leaf ? new NodePath(GlobalStorageProvider.Instance) : leaf.NodePath;
                foreach (Node n in notCachedNodes)
                {
                    if (currentPath.Last != n)
                    {
                        currentPath.PushLast(n);
                    }

                    TransformAttribute tAtt = n.Attributes.GetAttributeByAttributeTypeAndNodePath(Attribute.AttributeTypes.Transform, currentPath) as TransformAttribute;

                    // An override attribute from another node replaces this node's own transform.
                    // It applies only when its override path ends at this node and lies within the
                    // current path. If several match, the last one found wins.
                    if (null != n.OverrideSources && n.OverrideSources.Count > 0)
                    {
                        foreach (Node n2 in n.OverrideSources.Keys)
                        {
                            if (n2.Attributes.HasOverrides)
                            {
                                for (int i = 0; i < n2.Attributes.Count; ++i)
                                {
                                    NodePath tempPath = n2.Attributes[i].OverridePath;
                                    if (null != tempPath && tempPath.Last.MatchesForPath(n) && currentPath.Includes(tempPath))
                                    {
                                        if (Attribute.AttributeTypes.Transform == n2.Attributes[i].AttributeType)
                                        {
                                            tAtt = n2.Attributes[i] as TransformAttribute;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (null != tAtt)
                    {
                        // Each local transform multiplies on the right. For example, a cached
                        // parent P followed by children A and B gives P * A * B.
                        localToWorld = localToWorld * tAtt.Transform;
                    }
                }
            }

            return localToWorld;
        }

        /// <summary>
        /// Returns world transform defined by the node path
        /// </summary>
        /// <param name="view"> The View object in corresponding to the scene. </param>
        /// <param name="nodePath"> The node path. </param>
        /// <returns> The world transform. </returns>
        public static Matrix3d GetWorldTransformFromPath(View view, object[] nodePath)
        {
            // The view is not used. The viewport index is discarded.
            int viewportIdx = 0;
            return GetViewportWorldTransformFromPath(nodePath, out viewportIdx);
        }

        /// <summary>
        /// Given a pathed object, ensures its path and returns the node and nodepath out.
        /// </summary>
        /// <param name="pathedObject">Object to get the path from.</param>
        /// <param name="nodePath">Ensured path.</param>
        /// <returns>The node.</returns>
        public static Node GetNodeAndPathForPathedObject(PathedObject pathedObject, out NodePath nodePath)
        {
            Node node = null;
            nodePath = null;
            PathedObject p = PathedObjectUtility.EnsurePathForScene(pathedObject);
            if (null != p)
            {
                object[] path = p.ToArray();
                foreach (object obj in path)
                {
                    Node n = obj as Node;
                    if (null == nodePath)
                    {
                        // The path takes its storage provider from the first entry, which assumes
                        // that entry is a Node.
                        nodePath = new NodePath(n._StorageProvider);
                    }
                    nodePath.PushLast(n);
                }

                node = nodePath.Last;
            }

            return node;
        }

        /// <summary>
        /// Determines whether this object can be collapsed.
        /// </summary>
        /// <param name="pathedObject">The object to determine.</param>
        /// <returns>True or false.</returns>
        public static bool GetIsCollapsableFromPath(PathedObject pathedObject)
        {
            PathedObject updatedPath = PathedObjectUtility.EnsurePathForScene(pathedObject);
            TreeNode nodeFromPath = GetTreeNodeFromPath(updatedPath);
            // A node can be collapsed only when it has a parent with attributes, and that parent
            // is not fully selectable.
            if (null == nodeFromPath || null == nodeFromPath.Attributes || null == nodeFromPath.Parent || null == nodeFromPath.Parent.Attributes ||
                nodeFromPath.Parent.Attributes.Selectability == Selectability.SelectableAlways)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes lower left and upper right corners of geometry's bounding box in screen space.
        /// </summary>
        /// <param name="geo">The geometry.</param>
        /// <param name="matrix">The transform matrix.</param>
        /// <param name="view">The view to use to calculate the window corner in.</param>
        /// <returns>Bounds Point2d[]</returns>
        public static Point2d[] GetScreenBound(Geometry.Geometry geo, Matrix3d matrix, View view)
        {
            Point2d[] twoScreenBoundcorners = new Point2d[2];

            // The first projected corner seeds both the minimum and the maximum. The result is
            // [min corner, max corner] in window coordinates. A geometry with no corners gives two
            // origin points.
            bool bFindFirst = false;
            Point2d screenPt = Point2d.kOrigin;
            Point2d totalScreenBound = Point2d.kOrigin;
            foreach (Point3d p in geo.Bounds.GetUniqueBoundCorners())
            {
                Point3d point3D = p;
                Point3d tp = matrix * point3D;

                Point2d iPt = view.WorldToWindow(tp);

                if (bFindFirst == false)
                {
                    screenPt.x = iPt.x;
                    screenPt.y = iPt.y;

                    totalScreenBound.x = iPt.x;
                    totalScreenBound.y = iPt.y;
                    bFindFirst = true;
                }
                else
                {
                    screenPt.x = System.Math.Min(screenPt.x, iPt.x);
                    screenPt.y = System.Math.Min(screenPt.y, iPt.y);

                    totalScreenBound.x = System.Math.Max(totalScreenBound.x, iPt.x);
                    totalScreenBound.y = System.Math.Max(totalScreenBound.y, iPt.y);
                }
            }

            twoScreenBoundcorners[0] = new Point2d(screenPt.x, screenPt.y);
            twoScreenBoundcorners[1] = new Point2d(totalScreenBound.x, totalScreenBound.y);

            return twoScreenBoundcorners;
        }
        #endregion

        #region Members

        /// <summary>
        /// The view
        /// </summary>
        private StorageObjectHandle<View> mView;

        /// <summary>
        /// The lighting
        /// </summary>
        private StorageObjectHandle<Lighting> mLighting;

        /// <summary>
        /// The clip planes
        /// </summary>
        private StorageObjectHandle<ClipPlaneList> mlstClipPlanes;

        /// <summary>
        /// The ground plane
        /// </summary>
        private Plane mGroundPlane = new Plane(0, 0, 1, 0);

        /// <summary>
        /// The top node
        /// </summary>
        private StorageObjectHandle<Group> mTopNode;

        /// <summary>
        /// The tree top
        /// </summary>
        private TreeGroup mTreeTop;

        /// <summary>
        /// The b render cull
        /// </summary>
        private bool mbRenderCulling = true;

        /// <summary>
        /// The b pick cull
        /// </summary>
        private bool mbPickCulling = true;

        /// <summary>
        /// The orientation up
        /// </summary>
        private Vector3d mOrientationUp = Vector3d.kAxisZ;

        /// <summary>
        /// The orientation front
        /// </summary>
        private Vector3d mOrientationFront = Vector3d.kAxisY;

        /// <summary>
        /// The need initial orientation information
        /// </summary>
        private bool mNeedsOrientationInialization = true;

        /// <summary>
        /// The is scene resolved graph initialized
        /// </summary>
        private bool mIsSceneResolvedGraphInitialized;

        /// <summary>
        /// Nodes that have ProximityTraversal(Resolve) Flag
        /// </summary>
        private Set<TreeNode> mResolveNodes = new Set<TreeNode>();

        /// <summary>
        /// The pending resolve nodes
        /// </summary>
        private Set<TreeNode> mPendingResolveNodes = new Set<TreeNode>();

        /// <summary>
        /// The scene's analyses object.
        /// </summary>
        private Analyses mAnalyses;

        /// <summary>
        /// The b disable scene render
        /// </summary>
        private bool mbDisableSceneRender;

        /// <summary>
        /// The c sceneb ounds; used in cases where we can't update the tree due to thread issues
        /// </summary>
        private Bounds mCachedSceneBounds;

        /// <summary>
        /// The c sceneb ounds; but not including pixel scale attributes. We keep this around
        /// because we may need to cache it in addition to the new bounds we'd like to update.
        /// </summary>
        private Bounds mCachedViewIndependentSceneBounds;

        /// <summary>
        /// Attribute groups
        /// </summary>
        private Dictionary<Guid, AttributeGroup> mAttributeGroups = new Dictionary<Guid, AttributeGroup>();

        /// <summary>
        /// Index map of attribute groups.
        /// </summary>
        private Dictionary<string, Guid> mAttributeGroupsKeys = new Dictionary<string, Guid>();

        /// <summary>
        /// THe c bounds for floor.
        /// </summary>
        private Bounds mBoundsForFloor;

        /// <summary>
        /// The Last Compute Bounds flag
        /// </summary>
        private byte mLastComputeBoundsFlags;

        /// <summary>
        /// Database level object Id count
        /// </summary>
        private uint mInstantiableObjectId;

        /// <summary>
        /// View dependent nodes.
        /// </summary>
        private List<TreeNode> mViewDependentNodes = new List<TreeNode>();

        /// <summary>
        /// The tracked realistic rendering layer IDs.
        /// </summary>
        private List<byte> mActiveRealisticLayers = new List<byte>();

        /// <summary>
        /// Realistic rendering properties.
        /// </summary>
        private RealisticOptions mRealisticOptions;

        /// <summary>
        /// How many nodes are resolving or waiting to resolve
        /// </summary>
        private int mResolveNodeCount;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Scene" /> class.
        /// </summary>
        /// <param name="provider"> The storage allocation provider. </param>
        public Scene(IStorageProvider provider) : base(provider)
        {
            this.mLighting = new Lighting(provider);
            this.mlstClipPlanes = new ClipPlaneList(provider);
            this.mTopNode = new Group(provider);
            this.mView = new View(provider);
            this.mTopNode.Target.Attach(this);
            this.mView.Target.Attach(this);
            this.mTreeTop = new TreeGroup(this.mTopNode, null);
            this.mAnalyses = new Analyses();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Scene" /> class.
        /// </summary>
        /// <param name="context"> The registered type activation context. </param>
        public Scene(IRegisteredTypeActivationContext context) : base(context)
        {
            this.mAnalyses = new Analyses();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the tree top.
        /// </summary>
        /// <value> The tree top. </value>
        private TreeGroup TreeTop
        {
            get
            {
                if (null == this.mTreeTop)
                {
                    // Scenes created through the activation-context constructor build the tree top
                    // lazily, on first use.
                    this.mTreeTop = new TreeGroup(this.mTopNode, null);
                }

                return this.mTreeTop;
            }
        }

        internal void UpdateViewDependentList(TreeNode n, bool bForceRemove = false)
        {
            // A node counts as view dependent only at the top of a view-dependent run. When its
            // parent is also view dependent, the parent's entry covers it.
            bool bIsViewDependent = n.Attributes != null && n.Attributes.IsViewDependent && (null == n.Parent || null == n.Parent.Attributes || !n.Parent.Attributes.IsViewDependent);
            bool bLocked = false;
            try
            {
                Monitor.Enter(mViewDependentNodes, ref bLocked);

                if (this.mViewDependentNodes.Contains(n))
                {
                    // bForceRemove removes the node without ever adding it.
                    if (bForceRemove || (false == bIsViewDependent))
                    {
                        this.mViewDependentNodes.Remove(n);
                    }
                }
                else if (false == bForceRemove)
                {
                    if (bIsViewDependent)
                    {
                        this.mViewDependentNodes.Add(n);
                    }
                }
            }
            finally
            {
                if (bLocked)
                {
                    Monitor.Exit(mViewDependentNodes);
                }
            }
        }

        internal void ResolveNodeCountIncrement()
        {
            Interlocked.Increment(ref mResolveNodeCount);
        }

        internal void ResolveNodeCountIncrementBy(int nCount)
        {
            Interlocked.Add(ref mResolveNodeCount, nCount);
        }

        internal void ResolveNodeCountDecrement()
        {
            Interlocked.Decrement(ref mResolveNodeCount);
        }

        private void StartResolve(TreeNode treeNode, RenderContext renderContext)
        {
            ResolveNodeCountIncrement();
            ResolveThreadPool.Instance.Process(treeNode, renderContext);
        }

        private void RenderResolve(RenderContext renderContext, bool bViewDirty)
        {
            if (ApplicationInformation.IsPerfMonActive)
            {
                NumberOfBoundsEvaluated.Instance.Reset();
                NumberOfAttributesEvaluated.Instance.Reset();
                NumberOfItemsVisited.Instance.Reset();
            }

            // A full rebuild, or a dirty tree top, resolves from the root. AddResolveNode then
            // clears every other queued and pending node. Only when the view alone changed are
            // deferred pending nodes given a chance.
            if (renderContext.BuildDisplayList || TreeTop.Dirty)
            {
                AddResolveNode(this.TreeTop);
            }
            else
            {
                if (bViewDirty)
                {
                    SubmitPendingResolveNodes(renderContext);
                }
            }

            if (mResolveNodes.Count > 0)
            {
                LinkedList<TreeNode> temporaryResolveMarkings = new LinkedList<TreeNode>();
                foreach (TreeNode tempNode in mResolveNodes)
                {
                    TreeNode topLevelNodeToResolve = tempNode;

                    NodePath restOfResolvePath = null;
                    bool bAddThisResolveNodeDirectly = true;
                    // A queued node is dropped when any ancestor is already marked, because that
                    // ancestor's worker covers it. Otherwise the path to it is collected, so a
                    // worker can start at this node with the correct context.
                    for (TreeNode n = topLevelNodeToResolve.Parent; null != n; n = n.Parent)
                    {
                        if (n.NeedToResolve)
                        {
                            // Its parent is already going to resolve this too.
                            bAddThisResolveNodeDirectly = false;
                            break;
                        }

                        if (null == restOfResolvePath)
                        {
                            restOfResolvePath = new NodePath(GlobalStorageProvider.Instance);
                        }

                        restOfResolvePath.PushFirst(n.GraphNode);

                        // if there is traversal limit on something on this path
                        // we need to promote the thread start node to the limitation node.
                        List<TraversalLimitation> traveseLimitations = n.TraversalLimitationsCache;
                        if (null != traveseLimitations && traveseLimitations.Count > 0)
                        {
                            foreach (TraversalLimitation limitation in traveseLimitations)
                            {
                                if (null != limitation && null != limitation.TraversalPath)
                                {
                                    // A proximity-traversal limitation on an ancestor moves the
                                    // worker's root up to that ancestor. The path collected so far
                                    // is cleared, because it now lies below the new root.
                                    if (0 != ((byte)limitation.TraversalFlags & (byte)TraversalFlags.ProximityTraversal))
                                    {
                                        // Thread root needs to change to the limitation node instead.
                                        topLevelNodeToResolve = n;
                                        restOfResolvePath.Clear();
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (bAddThisResolveNodeDirectly)
                    {
                        if (topLevelNodeToResolve != tempNode)
                        {
                            // A promoted root is marked only for this pass, so that later siblings
                            // see it and skip themselves. The mark is removed once all workers
                            // have finished.
                            topLevelNodeToResolve.NeedToResolve = true;
                            temporaryResolveMarkings.AddLast(topLevelNodeToResolve);
                        }

                        RenderContext newRenderContext = new RenderContext(renderContext);

                        if (null != restOfResolvePath)
                        {
                            newRenderContext.NodePath = restOfResolvePath;
                        }

                        // Submit thread
                        ResolveNodeCountIncrement();
                        ResolveThreadPool.Instance.Process(topLevelNodeToResolve, newRenderContext);
                    }
                } // For marked resolve nodes.

                // This blocks the render thread until every worker has decremented the count.
                // Clearing the marks before this point could let nodes resolve twice.
                WaitForResolveToFinish();
                foreach (TreeNode n in temporaryResolveMarkings)
                {
                    n.NeedToResolve = false;
                }

                ClearResolveNodes();
            }

            if (ApplicationInformation.IsPerfMonActive)
            {
                NumberOfBoundsEvaluated.Instance.CommitCount();
                NumberOfAttributesEvaluated.Instance.CommitCount();
                NumberOfItemsVisited.Instance.CommitCount();
                NumberOfBoundsAddedEachFrame.Instance.CommitCount();
                NumberOfBoundsAddedEachFrame.Instance.Reset();
            }
        }

        private void WaitForResolveToFinish()
        {
            // Polls instead of waiting on a signal. It relies on each worker decrementing the
            // count exactly once.
            while (mResolveNodeCount > 0)
            {
                Thread.Sleep(1);
            }
        }

        internal void AddResolveNode(TreeNode resolveNode)
        {
            // Another nodepath control trimming version.
            if (resolveNode.NeedToResolve || ((null != resolveNode.Parent) && resolveNode.Parent.NeedToResolve) ||
                (null == resolveNode.Parent && resolveNode != this.TreeTop))
            {
                return;
            }

            // A root resolve covers everything, so every other queued or pending node is dropped.
            if (resolveNode == this.TreeTop)
            {
                ClearResolveNodes();
                ClearPendingResolveNodes();
            }

            resolveNode.NeedToResolve = true;
            mResolveNodes.Add(resolveNode);
        }

        internal void ClearResolveNodes()
        {
            foreach (TreeNode tempNode in mResolveNodes)
            {
                tempNode.NeedToResolve = false;
            }
            mResolveNodes.Clear();
        }

        internal void RemoveResolveNode(TreeNode treeNode)
        {
            if (null == treeNode)
            {
                return;
            }

            if (false == mResolveNodes.Contains(treeNode))
            {
                return;
            }

            mResolveNodes.Remove(treeNode);
        }

        private void SubmitPendingResolveNodes(RenderContext renderContext)
        {
            if (this.mPendingResolveNodes.Count > 0)
            {
                Set<TreeNode> resolveNodes = new Set<TreeNode>();
                foreach (TreeNode tempNode in this.mPendingResolveNodes)
                {
                    if (false == tempNode.Dirty)
                    {
                        bool isInView = true;
                        // Pending nodes that are still culled stay pending for a later view
                        // change. Dirty nodes, and nodes that were queued, are removed from the
                        // pending set.
                        if ((renderContext.ViewCulling && tempNode.ViewCull(this.View, out isInView)) ||
                            renderContext.DetailCulling && tempNode.DetailCull(this.View, renderContext.DetailCullingSize))
                        {
                            continue;
                        }

                        AddResolveNode(tempNode);
                    }

                    resolveNodes.Add(tempNode);
                }

                if (resolveNodes.Count > 0)
                {
                    this.mPendingResolveNodes.RemoveSet(resolveNodes);
                }
            }
        }

        internal void AddPendingResolveNode(TreeNode resolveNode)
        {
            bool bLocked = false;
            try
            {
                // The lock uses the ref-bool overload, so Exit runs only if Enter succeeded.
                Monitor.Enter(mPendingResolveNodes, ref bLocked);

                if (this.mPendingResolveNodes.Contains(resolveNode))
                {
                    return;
                }

                this.mPendingResolveNodes.Add(resolveNode);
            }
            finally
            {
                if (bLocked)
                {
                    Monitor.Exit(mPendingResolveNodes);
                }
            }
        }

        internal void RemovePendingResolveNode(TreeNode treeNode)
        {
            if (null == treeNode)
            {
                return;
            }

            bool bLocked = false;
            try
            {
                Monitor.Enter(mPendingResolveNodes, ref bLocked);

                if (this.mPendingResolveNodes.Contains(treeNode))
                {
                    this.mPendingResolveNodes.Remove(treeNode);
                }
            }
            finally
            {
                if (bLocked)
                {
                    Monitor.Exit(mPendingResolveNodes);
                }
            }
        }

        internal void ClearPendingResolveNodes()
        {
            this.mPendingResolveNodes.Clear();
        }

        /// <summary>
        /// Gets a value indicating whether orientation inialization is needed.
        /// </summary>
        /// <value> A value indicating whether orientation inialization is needed. </value>
        public bool NeedsOrientationInialization
        {
           get
           {
               return this.mNeedsOrientationInialization;
           }
        }

        /// <summary>
        /// Scene preferred "Front" direction.
        /// </summary>
        public Vector3d OrientationFront
        {
            get
            {
                return mOrientationFront;
            }
            set
            {
                mOrientationFront = value;
            }
        }

        /// <summary>
        /// Scene preferred "Up" direction.
        /// </summary>
        public Vector3d OrientationUp
        {
            get
            {
                return mOrientationUp;
            }
            set
            {
                mOrientationUp = value;
            }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value> The view. </value>
        public View View
        {
            get
            {
                return (View)this.mView;
            }
        }

        /// <summary>
        /// Gets the lighting.
        /// </summary>
        /// <value> The lighting. </value>
        public Lighting Lighting
        {
            get
            {
                return (Lighting)this.mLighting;
            }
        }

        /// <summary>
        /// Gets the clip plane list.
        /// </summary>
        /// <value> The clip plane list. </value>
        public ClipPlaneList ClipPlaneList
        {
            get
            {
                return (ClipPlaneList)this.mlstClipPlanes;
            }
        }

        /// <summary>
        /// Gets the ground plane.
        /// </summary>
        /// <value> The ground plane. </value>
        public Plane GroundPlane
        {
            get
            {
                return mGroundPlane;
            }
        }

        /// <summary>
        /// Gets the top node.
        /// </summary>
        /// <value> The top node. </value>
        public Group TopNode
        {
            get
            {
                return (Group)this.mTopNode;
            }
        }

        /// <summary>
        /// Gets the tree node.
        /// </summary>
        /// <value> The tree node. </value>
        public TreeNode TreeNode
        {
            get
            {
                return this.TreeTop;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether disable scene render.
        /// </summary>
        /// <value> A value indicating whether disable scene render. </value>
        public bool DisableSceneRender
        {
            get
            {
                return this.mbDisableSceneRender;
            }
            set
            {
                this.mbDisableSceneRender = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether render culling.
        /// </summary>
        /// <value> A value indicating whether render culling. </value>
        public bool RenderCulling
        {
            get
            {
                return this.mbRenderCulling;
            }
            set
            {
                this.mbRenderCulling = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether pick culling.
        /// </summary>
        /// <value> A value indicating whether pick culling. </value>
        public bool PickCulling
        {
            get
            {
                return this.mbPickCulling;
            }
            set
            {
                this.mbPickCulling = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is scene resolved graph initialized.
        /// </summary>
        /// <value> A value indicating whether is scene resolved graph initialized. </value>
        public bool IsSceneResolvedGraphInitialized
        {
            get
            {
                return this.mIsSceneResolvedGraphInitialized;
            }
        }

        /// <summary>
        /// Gets the scene events.
        /// </summary>
        /// <value> The scene events. </value>
        public SceneEvents Events
        {
            get
            {
                return PlugIn.PlugIn.Instance.SceneEvents;
            }
        }

        /// <summary>
        /// Gets all instantiable object id.
        /// </summary>
        /// <value> All instantiable object id. </value>
        public uint UniqueInstantiableObjectId
        {
            get
            {
                // Pre-increment makes the first id 1, and every read consumes an id.
                return ++this.mInstantiableObjectId;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes a resolved graph.
        /// </summary>
        /// <param name="renderer"> The renderer object to pass down the graph to initialize the resolved graph. </param>
        /// <returns> Success returns true. </returns>
        public bool InitResolvedGraph(Display.Renderer.Renderer renderer)
        {
            // The flag is set even when the renderer reports failure.
            this.mIsSceneResolvedGraphInitialized = true;
            return renderer.InitResolvedGraph(this.TreeTop);
        }

        /// <summary>
        /// Shuts down a resolve graph.
        /// </summary>
        /// <param name="renderer"> The renderer object to pass down the graph to shut down the resolved graph. </param>
        public void ShutdownResolvedGraph(Display.Renderer.Renderer renderer)
        {
            renderer.ShutdownResolvedGraph(this.TreeTop);
            this.mIsSceneResolvedGraphInitialized = false;
        }

        /// <summary>
        /// Compiles the display list.
        /// </summary>
        /// <returns> The display list to be drawn. </returns>
        public DisplayList CompileDisplay()
        {
            return this.CompileDisplay(true);
        }

        private int GetNumberOfInstances(TreeNode node)
        {
            TreeInstance inst = node as TreeInstance;
            if (null != inst)
            {
                return 1;
            }

            int count = 0;
            TreeGroup group = node as TreeGroup;
            // Any node that is not a TreeInstance is assumed to be a TreeGroup.
            foreach (TreeNode tn in group)
            {
                count += GetNumberOfInstances(tn);
            }

            return count;
        }

        /// <summary>
        /// Compiles the display list.
        /// </summary>
        /// <param name="bPopulateList"> confirm show the display list. </param>
        /// <returns> The display list to be drawn. </returns>
        public DisplayList CompileDisplay(bool bPopulateList)
        {
            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToBuildDisplayList.Instance.Start();
            }

            this.Events.FireOnBeforeCompile(new SceneEventContext(this, this));

            // Read the view's dirty state before clearing it, because RenderResolve needs the
            // value.
            bool bViewDirty = this.View.Dirty;
            if (bViewDirty)
            {
                this.View.ClearDirty();
            }

            // Local lights are cleared before the resolve, presumably so the traversal can collect
            // this frame's lights.
            this.Lighting.LocalLights.Clear();

            // Render individual nodes resolved.
            RenderContext context = new RenderContext(this, this.View);
            context.BuildDisplayList = bPopulateList;
            context.ViewCulling = this.RenderCulling;
            // Detail culling always follows view culling for display lists.
            context.DetailCulling = context.ViewCulling;

            RenderResolve(context, bViewDirty);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToBuildDisplayList.Instance.Stop();
            }

            if (ApplicationInformation.IsPerfMonActive &&
                NumberOfInstancesInTree.Instance.ShouldRecalculateAgain(NumberOfInstancesInTree.Interval))
            {
                int instanceCount = GetNumberOfInstances(TreeTop);
                NumberOfInstancesInTree.Instance.SetValue(instanceCount);
            }

            return context.DisplayList;
        }

        /// <summary>
        /// Output how the resolved tree object is organizing for debug purpose
        /// </summary>
        /// <param name="buffer">the StringBuilder to store the output</param>
        /// <param name="scene">current Scene that the tree node is in</param>
        /// <param name="node">The tree node to retrieve debug information from</param>
        /// <param name="level">Current level in the tree</param>
        private static void SimpleTracer(StringBuilder buffer, Scene scene, TreeNode node, int level)
        {
            string temp = "";
            if (level > 0)
            {
                temp = new string(' ', level);
            }

            // Each output line holds the indent, the node, the bounds-dirty flag, the radius, and
            // the center, using three decimals.
            string nodeString = node.GraphNode.ToString();
            object userData = node.GraphNode.UserData;

            if (null != userData)
            {
                Type t = node.GraphNode.UserData.GetType();
                object[] optionalData = t.GetCustomAttributes(typeof(DebuggerDisplayAttribute), true);

                if ((null != optionalData) && (optionalData.Length > 0))
                {
                    DebuggerDisplayAttribute att = optionalData[0] as DebuggerDisplayAttribute;

                    string str = att.Value;
                    int idx1 = 0;
                    int idx2 = 0;

                    do
                    {
                        // Each pass replaces the first {name} placeholder with the value of that
                        // property. A property that cannot be read becomes a trace error marker.
                        // The loop stops once no opening brace remains.
                        idx1 = str.IndexOf('{');
                        idx2 = str.IndexOf('}');

                        if (idx1 > -1 && idx2 > -1)
                        {
                            string parameter = str.Substring(idx1 + 1, idx2 - idx1 - 1);
                            object val = null;
                            try
                            {
                                val = t.InvokeMember(
                                    parameter,
                                    BindingFlags.GetProperty,
                                    null,
                                    userData,
                                    null);
                            }
                            catch (Exception)
                            {
                                val = "<TraceError>";
                            }

                            string strPlaceholder = "{" + parameter + "}";
                            str = str.Replace(strPlaceholder, val.ToString());
                        }
                    }
                    while (idx1 > -1);

                    nodeString = string.Format("{0}[{1}]", nodeString, str);
                }
            }

            string strFormat = string.Format(
                CultureInfo.CurrentCulture,
                "{0}{1}|{2}|{3:0.000}|{4:0.000},{5:0.000},{6:0.000}",
                temp,
                nodeString,
                node.WorldBoundsDirty,
                node.WorldBounds.Radius,
                node.WorldBounds.Center.x,
                node.WorldBounds.Center.y,
                node.WorldBounds.Center.z);
            buffer.AppendLine(strFormat);
        }

        /// <summary>
        /// Recursively walks the tree.
        /// </summary>
        /// <param name="buffer"> StringBuilder for an output string. </param>
        /// <param name="scene"> Current scene. </param>
        /// <param name="node"> Current Tree node. </param>
        /// <param name="iCurrentLevel"> Level of tree. </param>
        /// <param name="tracer"> tracer method. </param>
        private static void DebugOutput(StringBuilder buffer, Scene scene, TreeNode node, int iCurrentLevel, DebugTracer tracer)
        {
            tracer(buffer, scene, node, iCurrentLevel);

            TreeGroup group = node as TreeGroup;
            if (null != group)
            {
                foreach (TreeNode tempNode in group)
                {
                    DebugOutput(buffer, scene, tempNode, iCurrentLevel + 1, tracer);
                }
            }
        }

        /// <summary>
        /// Since the debug tracer is almost always just for this level of debugging, this is enough.
        /// </summary>
        /// <param name="scene">Current scene.</param>
        /// <param name="node">Current tree node.</param>
        /// <param name="iCurrentLevel">Level of tree.</param>
        /// <param name="tracer">tracer method.</param>
        private static void DebugOutput(Scene scene, TreeNode node, int iCurrentLevel, DebugTracer tracer)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.AppendLine("-----> Output <-----");

            DebugOutput(buffer, scene, node, iCurrentLevel, tracer);
        }

        /// <summary>
        /// Compiles the pick list.
        /// </summary>
        /// <param name="bPopulateList"> confirm show the display list. </param>
        /// <returns> The display list to be drawn. </returns>
        public DisplayList CompilePickList(bool bPopulateList)
        {
            this.View.ClearDirty();
            RenderContext context = new PickBufferRenderContex(this, this.View);
            context.BuildDisplayList = bPopulateList;
            // Culling is applied only when a list is actually being built.
            context.ViewCulling = bPopulateList && this.RenderCulling;
            context.DetailCulling = context.ViewCulling;

            this.TreeTop.Render(context);

            return context.DisplayList;
        }

        /// <summary>
        /// Pick results from specific position setting
        /// </summary>
        /// <param name="x"> The x-axis of the point. </param>
        /// <param name="y"> The y-axis of the point. </param>
        /// <param name="fRadius"> The radius of the picking point. </param>
        /// <returns> Searching results. </returns>
        public PickList Pick(int x, int y, double fRadius)
        {
            // Points outside the view return null, the same as a pick with no hits.
            if (x < 0 || x >= this.View.Dimensions.Width || y < 0 || y >= this.View.Dimensions.Height)
            {
                return null;
            }

            Ray3d pickRay = this.View.GetPickRay(x, y, fRadius);
            PickContext context = new PickContext(pickRay, this.View, new System.Drawing.Point(x, y));
            context.DetailCulling = this.PickCulling;

            this.View.ClearDirty();

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Start();
            }

            this.TreeTop.Pick(context);
            this.ClipPickList(ref context);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Stop();
            }

            if (context.Result.Count != 0)
            {
                return context.Result;
            }

            return null;
        }

        /// <summary>
        /// Pick results from specific position setting
        /// </summary>
        /// <param name="x1"> The x-axis of the first corner. </param>
        /// <param name="y1"> The y-axis of the first corner. </param>
        /// <param name="x2"> The x-axis of the second corner. </param>
        /// <param name="y2"> The y-axis of the second corner. </param>
        /// <returns> Searching results. </returns>
        public PickList Pick(int x1, int y1, int x2, int y2)
        {
            return this.Pick(x1, y1, x2, y2, false);
        }

        /// <summary>
        /// Pick results from specific position setting
        /// </summary>
        /// <param name="x1"> The x-axis of the first corner. </param>
        /// <param name="y1"> The y-axis of the first corner. </param>
        /// <param name="x2"> The x-axis of the second corner. </param>
        /// <param name="y2"> The y-axis of the second corner. </param>
        /// <param name="accelerated"> Only return non-triangle admissible items </param>
        /// <returns> Searching results. </returns>
        public PickList Pick(int x1, int y1, int x2, int y2, bool accelerated)
        {
            if (x1 < 0 || x1 >= this.View.Dimensions.Width || y1 < 0 || y1 >= this.View.Dimensions.Height)
            {
                return null;
            }

            // Area picks use a zero-radius ray from the first corner, and detail culling is turned
            // off so that small items inside the area are still found.
            Ray3d pickRay = this.View.GetPickRay(x1, y1, 0.0);
            PickContext context = new PickContext(
                pickRay, this.View, new System.Drawing.Point(x1, y1), new System.Drawing.Point(x2, y2));
            context.DetailCulling = false;
            context.AreaSelectAccelerated = accelerated;

            this.View.ClearDirty();

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Start();
            }

            this.TreeTop.Pick(context);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Stop();
            }

            if (context.Result.Count != 0)
            {
                return context.Result;
            }

            return null;
        }

        /// <summary>
        /// Prepopulate the display list and pick list and then Pick() on a subset of the scene graph starting from a TreeNode.
        /// The path passed into the function starts at the application root e.g. ["ApplicationRoot", "BuildingRoot"]
        /// for a TreeNode for a building.
        /// </summary>
        /// <param name="startingPoint"> Start point for picking </param>
        /// <param name="x"> The x-coordinate in the View's window... currently NOT the coordinates used when rendering </param>
        /// <param name="y"> The y-coordinate in the View's window... currently NOT the coordinates used when rendering </param>
        /// <param name="fRadius"> The radius of the picking aperture in the View's window </param>
        /// <returns> A picklist of the objects </returns>
        public PickList Pick(PathedObject startingPoint, int x, int y, double fRadius)
        {
            if (x < 0 || x >= this.View.Dimensions.Width || y < 0 || y >= this.View.Dimensions.Height)
            {
                return null;
            }

            // The display is compiled without populating a list, so the tree is resolved before
            // the subtree pick.
            this.CompileDisplay(false);

            PathedObject ensured = PathedObjectUtility.EnsurePathForScene(startingPoint);

            // Then convert this to a TreeNode path by searching for matching GraphNodes
            TreeNode threadStart = Scene.GetTreeNodeFromPath(ensured.ToArray());

            Ray3d pickRay = this.View.GetPickRay(x, y, fRadius);
            PickContext context = new PickContext(pickRay, this.View, new System.Drawing.Point(x, y));
            context.DetailCulling = this.PickCulling;

            this.View.ClearDirty();

            // Sart Pick
            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Start();
            }

            // threadStart is null when the path does not resolve to a tree node.
            if (null != threadStart)
            {
                threadStart.Pick(context);
            }
            this.ClipPickList(ref context);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Stop();
            }

            if (context.Result.Count != 0)
            {
                return context.Result;
            }

            return null;
        }

        /// <summary>
        /// Pick scene with selected ray
        /// </summary>
        /// <param name="ray"> The pick ray. </param>
        /// <returns> Searching results. </returns>
        public PickList Pick(Ray3d ray)
        {
            PickContext context = new PickContext(this.View, ray);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Start();
            }

            this.TreeTop.Pick(context);
            this.ClipPickList(ref context);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeToPick.Instance.Stop();
            }

            if (context.Result.Count != 0)
            {
                return context.Result;
            }

            return null;
        }

        /// <summary>
        /// Refresh current ground bounds
        /// </summary>
        public void UpdateFloorBounds()
        {
            // The first pass filters out items with no ground effect. If that leaves nothing, the
            // second pass keeps them, so the floor can still follow geometry that has no ground
            // effect.
            this.mBoundsForFloor = this.ComputeBounds(true, true, true);
            if (this.mBoundsForFloor.IsEmpty)
            {
                this.mBoundsForFloor = this.ComputeBounds(true, true, false);
            }
        }

        /// <summary>
        /// Gets the bounds for floor.
        /// </summary>
        /// <value> The bounds for floor. </value>
        public Bounds BoundsForFloor
        {
            get
            {
                // An unset or empty floor box falls back to the service's empty-scene bounds, so
                // callers always receive a usable box.
                if (null == this.mBoundsForFloor || this.mBoundsForFloor.IsEmpty)
                {
                    return GroundPositionService.Instance.EmptySceneBounds(this);
                }

                return this.mBoundsForFloor;
            }
        }

        /// <summary>
        /// Computes complete scene bounds
        /// </summary>
        /// <param name="bFilterNonVisible"> A flag of filtering non visible objects. </param>
        /// <returns> The resulting <see cref="Bounds" />. </returns>
        public Bounds ComputeBounds(bool bFilterNonVisible)
        {
            return this.ComputeBounds(bFilterNonVisible, true);
        }

        /// <summary>
        /// The c compute bounds.
        /// </summary>
        /// <param name="bFilterNonVisible"> The b filter non visible. </param>
        /// <param name="bFilterPixelScale"> The b filter pixel scale. </param>
        /// <returns> The resulting <see cref="Bounds" />. </returns>
        public Bounds ComputeBounds(bool bFilterNonVisible, bool bFilterPixelScale)
        {
            return this.ComputeBounds(bFilterNonVisible, bFilterPixelScale, false);
        }

        /// <summary>
        /// Compute global bounds
        /// </summary>
        /// <param name="bFilterNonVisible"> Include bounds from hidden items in the calculation </param>
        /// <param name="bFilterPixelScale"> Exclude bounds that are not based on geometry (like pixel-scale draw items) </param>
        /// <param name="bFilterNoGroundEffect"> The b filter no ground effect. </param>
        /// <returns> Global bounds </returns>
        public Bounds ComputeBounds(bool bFilterNonVisible, bool bFilterPixelScale, bool bFilterNoGroundEffect)
        {
            if (ApplicationInformation.IsPerfMonActive)
            {
                TotalTimeSceneBounds.Instance.Start();
            }

            // Pack the filters into a byte so one compare detects a change. For example, filtering
            // non-visible items and no-ground-effect items gives 0x2 | 0x4 = 0x6.
            byte flags = (byte)((bFilterNonVisible ? 0x2 : 0x0) |
                                (bFilterNoGroundEffect ? 0x4 : 0x0));
            // The two cached bounds are valid only for the filter combination that produced them.
            // Whenever the non-visible or ground-effect filter differs from the previous call,
            // both caches are dropped before any lookup. Pixel-scale filtering is left out of the
            // flags because it decides which of the two caches is read, not whether they are
            // valid.
            if (flags != mLastComputeBoundsFlags)
            {
                // Both caches are cleared together, so a stale view-independent box cannot be
                // mixed with new flags.
                this.mCachedSceneBounds = this.mCachedViewIndependentSceneBounds = null;
            }

            mLastComputeBoundsFlags = flags;

            // Return copies, so callers cannot change the cached instances.
            if (bFilterPixelScale && null != this.mCachedViewIndependentSceneBounds)
            {
                return new Bounds(this.mCachedViewIndependentSceneBounds);
            }
            else if (!bFilterPixelScale && null != this.mCachedSceneBounds)
            {
                return new Bounds(this.mCachedSceneBounds);
            }

            BoundsContext context = new BoundsContext(this.View);
            context.FilterNonVisible = bFilterNonVisible;
            context.FilterPixelScaleGeom = bFilterPixelScale;
            // When view-independent bounds are already cached, world-scale geometry is skipped in
            // the traversal. The cached box is folded into the ray intervals below instead, so
            // only view-dependent contributions are gathered again.
            context.FilterWorldScaleGeom = (null != this.mCachedViewIndependentSceneBounds);
            context.FilterNoGroundEffect = bFilterNoGroundEffect;

            Vector3d[] dir = new Vector3d[3];
            dir[0] = Vector3d.kAxisX;
            dir[1] = Vector3d.kAxisY;
            dir[2] = Vector3d.kAxisZ;
            double[] min = new double[3];
            double[] max = new double[3];
            int i;
            for (i = 0; i < 3; i++)
            {
                // Start each interval inverted, with min at MaxValue and max at MinValue. Any real
                // contribution then replaces both ends. If nothing contributes, max - min stays
                // negative and the extent test below rejects it.
                min[i] = double.MaxValue;
                max[i] = double.MinValue;
            }

            context.InitRayIntervalQuery(3, dir, min, max);

            if (null != this.mCachedViewIndependentSceneBounds)
            {
                this.mCachedViewIndependentSceneBounds.AddToRayInterval(3, dir, min, max);
            }

            this.TreeTop.Bounds(context);
            Bounds newViewBounds = context.Result;

            /* We're going to assume x, y, z axes, but there are at
             * least two cases where that may not be true; where the
             * views comes from a CAD file with a weird view direction,
             * or where the user's model is oriented weird. The ray
             * intervals can give weird numbers in those cases. For
             * example, min[2] asserted the maximum possible negative
             * (almost -double.MaxValue); */

            double ext1 = max[0] - min[0];
            double ext2 = max[1] - min[1];
            double ext3 = max[2] - min[2];
            // No extent may be negative, while any may be zero (a flat scene). A scene with no
            // contributions keeps the Bounds produced by the traversal as it is. For example,
            // min = (0,0,0) and max = (4,2,6) give directions 4X, 2Y, 6Z and a center of (2,1,3).
            if (ext1 >= 0.0 && ext2 >= 0.0 && ext3 >= 0.0)
            {
                newViewBounds.SetDirections(dir[0] * ext1, dir[1] * ext2, dir[2] * ext3);
                double coordCtr1 = 0.5 * (max[0] + min[0]);
                double coordCtr2 = 0.5 * (max[1] + min[1]);
                double coordCtr3 = 0.5 * (max[2] + min[2]);
                Point3d center = Point3d.kOrigin + dir[0] * coordCtr1 + dir[1] * coordCtr2 + dir[2] * coordCtr3;
                newViewBounds.Center = center;
            }

            // In the case this is true, per the above code path, the newViewBounds did not include
            // any pixel-scale attributes.
            if (!bFilterPixelScale)
            {
                this.mCachedSceneBounds = new Bounds(newViewBounds);
            }
            else if (this.mCachedViewIndependentSceneBounds == null)
            {
                // We want to keep the cached view independent bounds no matter what the scene change.
                this.mCachedViewIndependentSceneBounds = new Bounds(newViewBounds);
            }

            if (ApplicationInformation.IsPerfMonActive)
            {
                TotalTimeSceneBounds.Instance.Stop();
            }

            return newViewBounds;
        }

        /// <summary>
        /// Compute bounds from a custom oriented axis set
        /// </summary>
        /// <param name="dir"> The direction to compute scene bounds </param>
        /// <param name="bFilterNonVisible"> Include bounds from hidden items in the calculation </param>
        /// <returns> Orientd bounds </returns>
        public Bounds ComputeOrientedBounds(Vector3d[] dir, bool bFilterNonVisible)
        {
            return this.ComputeOrientedBounds(dir, bFilterNonVisible, true);
        }
 
        /// <summary>
        /// Compute bounds from a custom oriented axis set
        /// </summary>
        /// <param name="dir"> The direction to compute scene bounds </param>
        /// <param name="bFilterNonVisible"> Include bounds from hidden items in the calculation </param>
        /// <param name="bFilterPixelScale"> The b filter pixel scale. </param>
        /// <returns> Orientd bounds </returns>
        public Bounds ComputeOrientedBounds(Vector3d[] dir, bool bFilterNonVisible, bool bFilterPixelScale)
        {
            return this.ComputeOrientedBounds(dir, bFilterNonVisible, bFilterPixelScale, null);
        }

        /// <summary>
        /// Compute bounds from a custom oriented axis set
        /// </summary>
        /// <param name="dir"> The direction to compute scene bounds </param>
        /// <param name="bFilterNonVisible"> Include bounds from hidden items in the calculation </param>
        /// <param name="bFilterPixelScale"> The b filter pixel scale. </param>
        /// <param name="cachedViewIndependOrientedBounds"> Custom Oriented bounds for screen space oriented graph </param>
        /// <param name="nodes"> A list of nodes specified to compute bounds from </param>
        /// <param name="bFilterViewportContent"> Flag to show filter the oriented by the viewports content. </param>
        /// <param name="bFilterViewportShape"> Flag to show filter the oriented by the viewport shape. </param>
        /// <returns> Oriented bounds </returns>
        public Bounds ComputeOrientedBounds(
            Vector3d[] dir,
            bool bFilterNonVisible,
            bool bFilterPixelScale,
            Bounds cachedViewIndependOrientedBounds,
            List<TreeNode> nodes,
            bool bFilterViewportContent = true,
            bool bFilterViewportShape = false)
        {
            if (ApplicationInformation.IsPerfMonActive)
            {
                TotalTimeSceneBounds.Instance.Start();
            }

            BoundsContext context = new BoundsContext(this.View);
            context.FilterNonVisible = bFilterNonVisible;
            context.FilterPixelScaleGeom = bFilterPixelScale;
            context.FilterWorldScaleGeom = (null != cachedViewIndependOrientedBounds);
            context.FilterViewportShape = bFilterViewportShape;
            context.FilterViewportContent = bFilterViewportContent;

            double[] min = new double[3];
            double[] max = new double[3];
            int i;
            for (i = 0; i < 3; i++)
            {
                min[i] = double.MaxValue;
                max[i] = double.MinValue;
            }

            context.InitRayIntervalQuery(3, dir, min, max);

            // The caller's cached oriented box is folded into the intervals before the traversal.
            // Together with FilterWorldScaleGeom, this keeps world-scale geometry from being
            // counted twice.
            if (null != cachedViewIndependOrientedBounds)
            {
                cachedViewIndependOrientedBounds.AddToRayInterval(3, dir, min, max);
            }

            // Null entries in the node list are skipped. An empty list yields only the cached box,
            // or the traversal's empty result.
            foreach (TreeNode tn in nodes)
            {
                if (null != tn)
                {
                    tn.Bounds(context);
                }
            }

            Bounds newViewBounds = context.Result;

            /* We're going to assume x, y, z axes, but there are at
             * least two cases where that may not be true; where the
             * views comes from a CAD file with a weird view direction,
             * or where the user's model is oriented weird. The ray
             * intervals can give weird numbers in those cases. For
             * example, min[2] asserted the maximum possible negative
             * (almost -double.MaxValue); */

            {
                double ext1 = max[0] - min[0];
                {
                    double ext2 = max[1] - min[1];
                    {
                        double ext3 = max[2] - min[2];
                        {
                            // The same extent rule applies as in ComputeBounds. An empty box
                            // leaves the traversal result unchanged.
                            if (ext1 >= 0.0 && ext2 >= 0.0 && ext3 >= 0.0)
                            {
                                newViewBounds.SetDirections(dir[0] * ext1, dir[1] * ext2, dir[2] * ext3);
                                double coordCtr1 = 0.5 * (max[0] + min[0]);
                                double coordCtr2 = 0.5 * (max[1] + min[1]);
                                double coordCtr3 = 0.5 * (max[2] + min[2]);
                                Point3d center = Point3d.kOrigin + dir[0] * coordCtr1 + dir[1] * coordCtr2 + dir[2] * coordCtr3;
                                newViewBounds.Center = center;
                            }

                            if (ApplicationInformation.IsPerfMonActive)
                            {
                                TotalTimeSceneBounds.Instance.Stop();
                            }

                            return newViewBounds;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compute bounds from a custom oriented axis set
        /// </summary>
        /// <param name="dir"> The direction to compute scene bounds. </param>
        /// <param name="bFilterNonVisible"> Include bounds from hidden items in the calculation </param>
        /// <param name="bFilterPixelScale"> The b filter pixel scale. </param>
        /// <param name="cachedViewIndependOrientedBounds"> Custom Oriented bounds for screen space oriented graph </param>
        /// <returns> Oriented bounds </returns>
        public Bounds ComputeOrientedBounds(Vector3d[] dir, bool bFilterNonVisible, bool bFilterPixelScale, Bounds cachedViewIndependOrientedBounds)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            nodes.Add(this.TreeTop);

            return this.ComputeOrientedBounds(
                dir,
                bFilterNonVisible,
                bFilterPixelScale,
                cachedViewIndependOrientedBounds,
                nodes,
                true,
                false);
        }

        /// <summary>
        /// Compute range from a bunch of rays in space
        /// </summary>
        /// <param name="bFilterNonVisible"> Include bounds from hidden items in the calculation </param>
        /// <param name="bFilterPixelScale"> The b filter pixel scale. </param>
        /// <param name="rayCount"> Number of rays to check against </param>
        /// <param name="rayDir"> Being the direction of the ray. </param>
        /// <param name="rayMin"> Lower bounds of the all the rays. </param>
        /// <param name="rayMax"> High end bounds of all the rays. </param>
        public void ComputeRangeAlongRays(bool bFilterNonVisible, bool bFilterPixelScale, int rayCount, Vector3d[] rayDir, double[] rayMin, double[] rayMax)
        {
            BoundsContext context = new BoundsContext(this.View);
            context.FilterNonVisible = bFilterNonVisible;
            context.FilterPixelScaleGeom = bFilterPixelScale;
            // World-scale geometry is always included here, because no cached box is folded in.
            context.FilterWorldScaleGeom = false;

            context.InitRayIntervalQuery(rayCount, rayDir, rayMin, rayMax);

            this.TreeTop.Bounds(context);
        }

        /// <summary>
        /// allow clipping or not.
        /// </summary>
        /// <param name="item"> The item in question. </param>
        /// <returns> A confirmation. </returns>
        private bool AllowsClipping(PickItem item)
        {
            return item.TreeNode.Attributes.Clipable;
        }

        /// <summary>
        /// Allow capping or not
        /// </summary>
        /// <param name="item"> The item in question. </param>
        /// <returns> A confirmation. </returns>
        private bool AllowsCapping(PickItem item)
        {
            return item.TreeNode.Attributes.Cappable;
        }

        /// <summary>
        /// If contains ClipPlaneList or not
        /// </summary>
        /// <param name="item"> The itme in question. </param>
        /// <param name="clipPlane"> The ClipPlane in question </param>
        /// <returns> A confirmation. </returns>
        private bool ContainsClipPlane(PickItem item, ClipPlane clipPlane)
        {
            // If there's a plane that this node has clipped, return true;
            if (null != item.TreeNode && null != item.TreeNode.Attributes)
            {
                Attributes attributes = item.TreeNode.Attributes.ClippingPlaneAttributes;
                if (null != attributes)
                {
                    foreach (Attribute attr in attributes)
                    {
                        ClippingPlaneAttribute clipAttr = attr as ClippingPlaneAttribute;
                        if (null != clipAttr && clipAttr.Planes.Contains(clipPlane.Plane))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Neutralize pickList items which have been with Clipped
        /// </summary>
        /// <param name="context"> The PickContext in question. </param>
        private void ClipPickList(ref PickContext context)
        {
            // Nothing is done when no clip plane list exists or clipping is turned off.
            if (null == this.mlstClipPlanes || !this.mlstClipPlanes.Target.Clipping())
            {
                return;
            }

            LinkedList<PickItem> tempPickResults = new LinkedList<PickItem>();
            foreach (ClipPlane clipPlane in this.mlstClipPlanes.Target)
            {
                if (!clipPlane.Active)
                {
                    continue;
                }

                // A hit is removed only when its node allows clipping, carries this exact plane,
                // and its world point lies on the clipped side. Removal is done after the scan so
                // the result list is not changed during enumeration.
                foreach (PickItem tempPickItem in context.Result)
                {
                    if (this.AllowsClipping(tempPickItem) && this.ContainsClipPlane(tempPickItem, clipPlane))
                    {
                        if (clipPlane.IsClipped(tempPickItem.PointWorld))
                        {
                            tempPickResults.AddLast(tempPickItem);
                        }
                    }
                }

                foreach (PickItem item in tempPickResults)
                {
                    context.Result.Remove(item);
                }

                tempPickResults.Clear();
            }
        }


        /// <summary>
        /// Gets the Scene's analyses object.
        /// </summary>
        public Analyses Analyses
        {
            get
            {
                return this.mAnalyses;
            }
        }

        /// <summary>
        /// Gets the attribute group for a key, creating it when missing.
        /// </summary>
        /// <param name="g"> The g. </param>
        /// <returns> The attribute group. </returns>
        public AttributeGroup GetAttributeGroup(Guid g)
        {
            AttributeGroup ag = null;
            // Missing groups are created and stored, so the same key always returns the same
            // instance.
            if (!mAttributeGroups.TryGetValue(g, out ag))
            {
                ag = new AttributeGroup();
                mAttributeGroups.Add(g, ag);
            }

            return ag;
        }

        /// <summary>
        /// Gets the attribute group key for a highlight style and object id class pair.
        /// </summary>
        /// <param name="highlightStyle"> The highlight Style. </param>
        /// <param name="objectIdClass"> The object Id class. </param>
        /// <returns> The attribute group key. </returns>
        public Guid GetAttributeGroupKey(Guid highlightStyle, Guid objectIdClass)
        {
            // The key concatenates the two GUID strings. Each pair is mapped to a random GUID the
            // first time it is seen, and that GUID is then kept for the life of the scene.
            string key = highlightStyle.ToString() + objectIdClass.ToString();
            Guid g;
            if (!mAttributeGroupsKeys.TryGetValue(key, out g))
            {
                g = Guid.NewGuid();
                mAttributeGroupsKeys[key] = g;
            }

            return g;
        }

        /// <summary>
        /// Enable or disable a realistic layer.
        /// </summary>
        /// <param name="nID">The layer to enable or disable.</param>
        /// <param name="bEnable">Whether to enable or disable.</param>
        /// <param name="progress">Optional progress handler for reporting progress.</param>
        public void EnableRealisticLayer(byte nID, bool bEnable, IProgressAndAbortHandler progress = null)
        {
            // Requests that do not change the state return early, so no event fires and no
            // duplicate ID is stored.
            if (bEnable == this.IsLayerRealistic(nID))
            {
                return; // Not changing anything.
            }

            RealisticRenderingEventContext context = new RealisticRenderingEventContext(nID);
            context.Progress = progress;

            if (bEnable)
            {
                // The event fires before the list is updated, so handlers still see the previous
                // state.
                PlugIn.PlugIn.Instance.RealisticRenderingEvents.FireLayerActivated(this.TopNode, context);

                this.mActiveRealisticLayers.Add(nID);
            }
            else
            {
                PlugIn.PlugIn.Instance.RealisticRenderingEvents.FireLayerDeactivated(this.TopNode, context);

                this.mActiveRealisticLayers.Remove(nID);
            }
        }

        /// <summary>
        /// Find out if realistic rendering is enabled for a given layer
        /// </summary>
        /// <param name="nID">The realistic layer ID</param>
        /// <returns>Whether the realistic layer is active or not.</returns>
        public bool IsLayerRealistic(byte nID)
        {
            return this.mActiveRealisticLayers.Contains(nID);
        }

        /// <summary>
        /// Gets the realistic layer count.
        /// </summary>
        public int RealisticLayerCount
        {
            get
            {
                return this.mActiveRealisticLayers.Count;
            }
        }

        /// <summary>
        /// Gets the house of realistic preferences.
        /// </summary>
        public RealisticOptions RealisticOptions
        {
            get
            {
                if (null == this.mRealisticOptions)
                {
                    // Options are created on first read, so HasRealisticOptions reports whether
                    // anything has read or loaded them.
                    this.mRealisticOptions = new RealisticOptions(this._StorageProvider);
                }

                return this.mRealisticOptions;
            }
        }

        /// <summary>
        /// Is there a RealisticOptions object attached to this scene?
        /// </summary>
        public bool HasRealisticOptions
        {
            get
            {
                return null != this.mRealisticOptions;
            }
        }

        /// <summary>
        /// Saves object to the stream for a snapshot or storage.
        /// </summary>
        /// <param name="context"> The storage context. </param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveHandle<View>("View", this.mView);
            context.CurrentStream.SaveHandle<Lighting>("Lights", this.mLighting);
            context.CurrentStream.SaveHandle<ClipPlaneList>("ClipPlanes", this.mlstClipPlanes);

            context.CurrentStream.SaveHandle<Group>("TopNode", this.mTopNode);

            context.CurrentStream.SaveSurface("GroundPlane", this.mGroundPlane);
            context.CurrentStream.SaveBoolean("RenderCulling", this.mbRenderCulling);
            context.CurrentStream.SaveBoolean("PickCulling", this.mbPickCulling);
            context.CurrentStream.SaveByte("CachedBoundsFlag", this.mLastComputeBoundsFlags);
            context.CurrentStream.SaveStorageObject("Bounds", this.mCachedSceneBounds);
            context.CurrentStream.SaveStorageObject(
                "ViewIndependentBounds", this.mCachedViewIndependentSceneBounds);
            context.CurrentStream.SaveVector3d("OrientationUp", this.mOrientationUp);
            context.CurrentStream.SaveVector3d("OrientationFront", this.mOrientationFront);

            context.CurrentStream.SaveStorageObject("RealisticOptions", this.mRealisticOptions);
        }

        /// <summary>
        /// Loads object from the stream off of a snapshot or storage.
        /// </summary>
        /// <param name="context"> The storage context. </param>
        public override void Load(IStorageContext context)
        {
            context.CurrentStream.LoadHandle<View>("View", out this.mView);
            context.CurrentStream.LoadHandle<Lighting>("Lights", out this.mLighting);
            context.CurrentStream.LoadHandle<ClipPlaneList>("ClipPlanes", out this.mlstClipPlanes);

            context.CurrentStream.LoadHandle<Group>("TopNode", out this.mTopNode);

            Surface load = null;
            context.CurrentStream.LoadSurface("GroundPlane", out load);
            // A surface that is not a Plane loads as null.
            this.mGroundPlane = load as Plane;
            context.CurrentStream.LoadBoolean("RenderCulling", out this.mbRenderCulling);
            context.CurrentStream.LoadBoolean("PickCulling", out this.mbPickCulling);

            // Version 1 holds only the bounds cache. Version 2 adds the orientation, and version 3
            // adds the realistic options. The orientation counts as initialized only when it was
            // read from the stream.
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 3:
                    {
                        context.CurrentStream.LoadByte("CachedBoundsFlag", out this.mLastComputeBoundsFlags);
                        context.CurrentStream.LoadStorageObject("Bounds", out this.mCachedSceneBounds);
                        context.CurrentStream.LoadStorageObject(
                            "ViewIndependentBounds", out this.mCachedViewIndependentSceneBounds);

                        context.CurrentStream.LoadVector3d("OrientationUp", out this.mOrientationUp);
                        context.CurrentStream.LoadVector3d("OrientationFront", out this.mOrientationFront);

                        this.mNeedsOrientationInialization = false;

                        context.CurrentStream.LoadStorageObject("RealisticOptions", out this.mRealisticOptions);
                    }

                    break;
                case 2:
                    {
                        context.CurrentStream.LoadByte("CachedBoundsFlag", out this.mLastComputeBoundsFlags);
                        context.CurrentStream.LoadStorageObject("Bounds", out this.mCachedSceneBounds);
                        context.CurrentStream.LoadStorageObject(
                            "ViewIndependentBounds", out this.mCachedViewIndependentSceneBounds);

                        context.CurrentStream.LoadVector3d("OrientationUp", out this.mOrientationUp);
                        context.CurrentStream.LoadVector3d("OrientationFront", out this.mOrientationFront);

                        this.mNeedsOrientationInialization = false;
                    }

                    break;

                case 1:
                    {
                        context.CurrentStream.LoadByte("CachedBoundsFlag", out this.mLastComputeBoundsFlags);
                        context.CurrentStream.LoadStorageObject("Bounds", out this.mCachedSceneBounds);
                        context.CurrentStream.LoadStorageObject(
                            "ViewIndependentBounds", out this.mCachedViewIndependentSceneBounds);

                        break;
                    }
            }
        }
        #endregion

        #region IVisitable_Members

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="context"> The context. </param>
        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
            context.Push(this);

            context.VisitChild(this.ClipPlaneList);
            context.VisitChild(this.Lighting);
            context.VisitChild(this.View);
            context.VisitChild(this.TopNode);

            context.Pop();
        }

        /// <summary>
        /// Disposes this scene.
        /// </summary>
        public void Dispose()
        {
            // Detach only if attached, mirroring the two attachments made in the constructor.
            var n = (Group)this.mTopNode;
            if (null != n && n.Attached(this))
            {
                n.Detach(this);
            }

            var v = (View)this.mView;
            if (null != v && v.Attached(this))
            {
                v.Detach(this);
            }
        }

        private class PickBufferRenderContex : RenderContext
        {
            public PickBufferRenderContex(Scene scene, View view) : base(scene, view)
            {
            }

            /// <summary>
            /// A pick-buffer render uses the picking rules for both traversal and participation.
            /// </summary>
            internal override bool IsTraversedInRendering()
            {
                return IsTraversedInPicking();
            }

            internal override bool IsParticipantInRendering()
            {
                return IsParticipantInPicking();
            }
        }

        /// <summary>
        /// Callback that writes debug information for a tree node.
        /// </summary>
        /// <param name="buffer"> The output buffer. </param>
        /// <param name="scene"> Current scene. </param>
        /// <param name="node"> Current tree node. </param>
        /// <param name="level"> Level of tree. </param>
        private delegate void DebugTracer(StringBuilder buffer, Scene scene, TreeNode node, int level);

        /// <summary>
        /// Marks the world attributes of view dependent nodes dirty.
        /// </summary>
        private void NotifyTransformsOfViewChange()
        {
            foreach (TreeNode resolveNode in this.mViewDependentNodes)
            {
                resolveNode.SetWorldAttributesDirty(DirtyFlags.BoundsAttributeDirty);
            }
        }

        /// <summary>
        /// Allows the scene to react to the source shaping changes in the tree.
        /// </summary>
        /// <param name="dirtyFlags"> The dirty flags. </param>
        /// <param name="source"> The source of the dirty. </param>
        void IDirtyTarget.OnDirty(DirtyFlags dirtyFlags, object source)
        {
            // A view change dirties the bounds of view-dependent nodes and drops only the
            // view-dependent cache. The view-independent box stays.
            if (source is View)
            {
                NotifyTransformsOfViewChange();
                
                // Force a recache of our bounds
                this.mCachedSceneBounds = null;
            }

            if ((dirtyFlags & DirtyFlags.StructureChange) != 0)
            {
                SceneEventContext strcuctureChangContext = new SceneEventContext(this, source);
                strcuctureChangContext.AdvanceTiming();
                this.Events.FireRestructured(strcuctureChangContext);

                // Force a recache of our bounds - including the view independent ones, since
                // structure changes invalidate the cache.
                this.mCachedViewIndependentSceneBounds = this.mCachedSceneBounds = null;
            }

            // Bounds changes (within the tree, not by scene events) dirty world bounds.
            if ((dirtyFlags & DirtyFlags.BoundsDirty) != 0)
            {
                // A view-space light depends on the scene bounds, so it is dirtied when the bounds
                // change.
                if (null != this.Lighting && this.Lighting.HasViewSpaceLight)
                {
                    this.Lighting.SetDirty();
                }

                // Force a recache of our bounds
                this.mCachedSceneBounds = null;
            }

            if ((dirtyFlags & (DirtyFlags.ContentChange | DirtyFlags.ReconstructDisplayList)) != 0)
            {
                // Content changes queue the changed tree node for resolve. A change raised by the
                // top group itself queues the whole tree.
                TreeNode tn = source as TreeNode;
                if (null != tn)
                {
                    this.AddResolveNode(tn);
                }
                else if (source == (object)this.mTopNode)
                {
                    this.AddResolveNode(this.TreeTop);
                }
            }
        }
        #endregion
    }
}
