/*
 * Holds the state of one walk over the tree-node scene: the current tree node, its node path, the
 * active view, and a stack of traversal limitations built from traversal attributes. Callers Push
 * each tree node on the way down and Pop it on the way back. Push extends the path, switches the
 * view under a Viewport, and pushes limitations either from the node's cache or freshly built from
 * its attributes. Pop removes as many limitations as that cache holds and moves back to the
 * parent. The query methods compare this stack against the current path to decide whether a node,
 * or which of its children, is traversed. Derived contexts change these decisions through the
 * virtual members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    internal class Context
    {

        #region Construction

        public Context(View view)
        {
            // 128 is only the initial capacity; the stack grows past it.
            mTraversalLimitations = new Stack<TraversalLimitation>(DefaultPathStackSize);
            mSceneView = mView = view;
            // Converts the fixed constraint into a size for this view. It is multiplied by the
            // view's pixels per point and by points per inch, then divided by the default DPI.
            mfDetailCullingSize = view.PixelsPerPoint * RenderImage.gPointPerInch * mfDetailCullContraint / RenderImage.gDefaultDPI;
        }

        /// <summary>
        /// Copy constructor. The node path is cloned so the copy can push and pop on its own. The
        /// tree node, views and TraversalLimitation objects are shared references, so changes that
        /// GetChildrenInLimitedScope makes to a limitation show in both contexts.
        /// </summary>
        public Context(Context context)
        {
            mCurrentNode = context.mCurrentNode;
            if (context.mNodePath != null)
            {
                mNodePath = new NodePath(context.mNodePath);
            }

            // A Stack enumerates from the top down, and inserting each item at index 0 gives a
            // bottom-first list. For example, with A at the bottom and B on top, enumeration
            // yields B then A, and the list becomes [A, B]. The new stack then pushes A and then
            // B, keeping B on top as before.
            List<TraversalLimitation> list = new List<TraversalLimitation>();
            foreach (TraversalLimitation traversalLimitation in context.mTraversalLimitations)
            {
                list.Insert(0, traversalLimitation);
            }

            mTraversalLimitations = new Stack<TraversalLimitation>(list);
            mView = context.mView;
            mSceneView = context.mSceneView;
            mfDetailCullingSize = context.mfDetailCullingSize;
            mVisibilityChange = context.VisibilityChange;
        }

        #endregion

        #region Attribute Iterators

        /// <summary>
        /// Get the iterator which will iterate all of the disabled attributes colleccted.
        /// </summary>
        internal Attributes.Attributes.Iterator DisabledAttributesIterator
        {
            get
            {
                // Created once and reused on every later read.
                if (mDisabledIterator == null)
                {
                    mDisabledIterator = new Attributes.Attributes.TypesIterator(Attributes.Attribute.AttributeTypes.Disabled);
                }

                return mDisabledIterator;
            }
        }



        /// <summary>
        /// Helper to retrieve the iterator used for resolving attributes.
        /// </summary>
        internal Attributes.Attributes.ResolvedWithIterator GetIteratorForResolve(Attributes.Attribute resolveAttribute)
        {
            // A single iterator is reused, and each call overwrites ResolveAttribute. An iterator
            // returned earlier therefore now resolves against the newest attribute.
            if (mResolvedIterator == null)
            {
                mResolvedIterator = new Attributes.Attributes.ResolvedWithIterator();
            }

            mResolvedIterator.ResolveAttribute = resolveAttribute;
            return mResolvedIterator;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The node currently heads this context.
        /// </summary>
        internal Node CurrentGraphNode
        {
            // Null before any node has been pushed, or after popping past the root.
            get { return mCurrentNode != null ? mCurrentNode.GraphNode : null; }
        }

        internal TreeNode CurrentTreeNode
        {
            get { return mCurrentNode; }
        }

        internal NodePath NodePath
        {
            get { return mNodePath; }
            set { mNodePath = value; }
        }

        internal virtual TraversalFlags TraversalFlag
        {
            // The base context matches every limitation. Derived contexts can return narrower
            // flags so that only some limitations apply to them.
            get { return TraversalFlags.All; }
        }


        #endregion

        #region Orientation

        /// <summary>
        /// Push a node to the context.
        /// </summary>
        internal virtual void Push(TreeNode treeNode)
        {
            Node node = treeNode.GraphNode;
            mCurrentNode = treeNode;

            // The first push takes the full path from the tree node. Later pushes append only the
            // graph node, which keeps the path in step with the push depth.
            if (mNodePath == null)
            {
                mNodePath = treeNode.GetNodePath();
            }
            else
            {
                mNodePath.PushLast(node);
            }

            // Reset on every move, so a VisibilityChange set earlier applies only to the node that
            // was current then.
            mVisibilityChange = false;

            // When the parent graph node is a Viewport, its View becomes current. Pop switches
            // back to the scene view.
            if (treeNode.Parent != null)
            {
                Viewport thisViewport = treeNode.Parent.GraphNode as Viewport;
                if (thisViewport != null)
                {
                    mView = thisViewport.View;
                }
            }

            // For a clean node, copies of the cached limitations are pushed. The copies matter
            // because GetChildrenInLimitedScope consumes their paths and must not alter the cache.
            if (false == CurrentTreeNode.Dirty)
            {
                List<TraversalLimitation> cachedList = CurrentTreeNode.TraversalLimitationsCache;
                if (cachedList != null && cachedList.Count > 0)
                {
                    foreach (TraversalLimitation cachedLimitation in cachedList)
                    {
                        mTraversalLimitations.Push(new TraversalLimitation(cachedLimitation));
                    }
                }
            }
            //create new traversal limitation
            else if (0 != (node.Attributes.AttributeTypes & Attribute.AttributeTypes.Traversal))
            {
                // For a dirty node that has traversal attributes, new limitations are built from
                // each attribute. A dirty node without them pushes nothing.
                Attributes.Attributes attributes = node.Attributes.TraversalAttributes;
                for (int i = 0; i < attributes.Count; i++)
                {
                    Attribute thisAttributeTemp = attributes[i];
                    TraversalAttribute tAttribute = thisAttributeTemp as TraversalAttribute;

                    // A traversal attribute with no traversal path adds no limitation.
                    if (tAttribute.TraversalPath != null)
                    {
                        NodePath limitationScope = new NodePath(treeNode.GraphNode._StorageProvider);
                        NodePath limitationPath = new NodePath(treeNode.GraphNode._StorageProvider);

                        // The scope is the current path, extended by the override path only when
                        // one is set and differs from the current path. The limitation path is the
                        // scope followed by the traversal path. For example, at path A/B with
                        // traversal path C/D, the scope is A/B and the path is A/B/C/D. With
                        // override X, they become A/B/X and A/B/X/C/D.
                        if (thisAttributeTemp.OverridePath == null
                            || mNodePath.Equals(thisAttributeTemp.OverridePath))
                        {
                            limitationScope.PushLast(mNodePath);
                            limitationPath.PushLast(limitationScope);
                            limitationPath.PushLast(tAttribute.TraversalPath);
                        }
                        else
                        {
                            limitationScope.PushLast(mNodePath);
                            limitationScope.PushLast(tAttribute.OverridePath);
                            limitationPath.PushLast(limitationScope);
                            limitationPath.PushLast(tAttribute.TraversalPath);
                        }

                        // The traversal path is cloned because GetChildrenInLimitedScope removes
                        // elements from its front as the walk descends.
                        TraversalLimitation traversalLimitation =
                            new TraversalLimitation(limitationScope,
                                                limitationPath,
                                                new NodePath(tAttribute.TraversalPath),//Make a clone!!!
                                                tAttribute.TraversalFlag);
                        mTraversalLimitations.Push(traversalLimitation);
                        // A separate copy goes into the node's cache. A later clean Push can then
                        // reuse it, and Pop can count how many limitations to remove.
                        CurrentTreeNode.AddToTraversalLimitationsCache(new TraversalLimitation(traversalLimitation));
                    }
                }
            }
        }

        /// <summary>
        /// Pops the last node from the context.
        /// </summary>
        internal virtual void Pop()
        {
            // Pops one limitation for each entry in the node's cache, which are the entries Push
            // either pushed from or added to. The count guard keeps an empty stack from throwing.
            List<TraversalLimitation> cachedList = CurrentTreeNode.TraversalLimitationsCache;
            if (cachedList != null && cachedList.Count > 0)
            {
                foreach (TraversalLimitation cachedLimitation in cachedList)
                {
                    if (mTraversalLimitations.Count > 0)
                    {
                        mTraversalLimitations.Pop();
                    }
                }

                // A dirty node drops its cache after popping, so its next Push rebuilds the
                // limitations from its attributes.
                if (CurrentTreeNode.Dirty)
                {
                    CurrentTreeNode.InvalidateTraversalLimitationsCache();
                }
            }

            // Removing the last path element undoes the node added by Push. If that element is a
            // Viewport, the view goes back to the scene view, not to any outer viewport's view.
            mCurrentNode = mCurrentNode.Parent;
            Viewport thisViewport = mNodePath.PopLast() as Viewport;
            if (thisViewport != null)
            {
                mView = mSceneView;
            }

            mVisibilityChange = false;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Starts from the caller's answer. Any limitation with matching flags whose scope begins
        /// the current path makes the result false, unless the path begins or ends with that
        /// limitation's path. In that case the result is true and the loop stops at once.
        /// </summary>
        internal bool IsTraversable(bool bWasTraversable)
        {
            bool bRslt = bWasTraversable;

            foreach (TraversalLimitation traversalLimitation in mTraversalLimitations)
            {
                if (0 != (traversalLimitation.TraversalFlags & TraversalFlag) &&
                    NodePath.BeginsWith(traversalLimitation.LimitationScope))
                {
                    bRslt = false;
                    if (NodePath.BeginsOrEndsWith(traversalLimitation.LimitationPath))
                    {
                        bRslt = true;
                        break;
                    }
                }
            }

            return bRslt;
        }

        /// <summary>
        /// Get children of current node which are in limited scope.
        /// </summary>
        internal LinkedList<TreeNode> GetChildrenInLimitedScope(LinkedList<TreeNode> lstChildren)
        {
            // For each valid limitation with matching flags whose scope begins the current path,
            // this picks the child whose graph node is first in the remaining traversal path. It
            // then consumes that element and adds the node to the scope, so the limitation follows
            // its path one level per call.
            LinkedList<TreeNode> lstRslt = null;
            bool bLimitationsFound = false;
            List<TraversalLimitation> listLimitations = mTraversalLimitations.ToList();
            foreach (TraversalLimitation traversalLimitation in listLimitations)
            {
                if (true == traversalLimitation.Valid &&
                    0 != (TraversalFlag & traversalLimitation.TraversalFlags) &&
                    NodePath.BeginsWith(traversalLimitation.LimitationScope))
                {
                    bLimitationsFound = true;

                    // An applicable limitation with an empty path lifts restriction at this level.
                    // All children are returned, after clearing the marks on any nodes already
                    // collected.
                    if ((null == traversalLimitation.TraversalPath) || (0 == traversalLimitation.TraversalPath.Count)) //Empty traversal limitation is exist
                    {
                        bLimitationsFound = false;
                        if (null != lstRslt)
                        {
                            foreach (TreeNode collectedNode in lstRslt)
                            {
                                collectedNode.VisitedInResolve = false;
                            }
                        }
                        return lstChildren;
                    }

                    Node graphNode = traversalLimitation.TraversalPath.First;
                    TreeNode treeNode = null;

                    // Takes the cheaper search. If the graph node has fewer tree nodes than there
                    // are children, its tree nodes are scanned from the end for one whose parent
                    // is the current tree node. Otherwise the children are scanned.
                    if (graphNode.TreeNodes.Count < lstChildren.Count)
                    {
                        List<TreeNode> lstTreeNodeList = graphNode.TreeNodes.ToList();
                        int iCount = lstTreeNodeList.Count;
                        for (int i = iCount - 1; i >= 0; i--)
                        {
                            TreeNode thisTreeNode = lstTreeNodeList[i];
                            if (null != thisTreeNode && thisTreeNode.Parent == CurrentTreeNode)
                            {
                                treeNode = thisTreeNode;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (TreeNode childNode in lstChildren)
                        {
                            if (childNode.GraphNode == graphNode)
                            {
                                treeNode = childNode;
                                break;
                            }
                        }
                    }

                    if (null != treeNode)
                    {
                        if (null == lstRslt)
                        {
                            lstRslt = new LinkedList<TreeNode>();
                        }

                        // The VisitedInResolve mark keeps a child from being added twice when
                        // several limitations lead to it. The marks are cleared before returning.
                        if (false == treeNode.VisitedInResolve)
                        {
                            lstRslt.AddLast(treeNode);
                            treeNode.VisitedInResolve = true;
                        }

                        if (traversalLimitation.TraversalPath.Count > 0)
                        {
                            traversalLimitation.TraversalPath.PopFirst();
                        }
                        else
                        {
                            traversalLimitation.Valid = false;
                        }

                        // The scope grows by the chosen node so that, once the walk reaches that
                        // child, the scope still begins the child's path.
                        traversalLimitation.LimitationScope.PushLast(graphNode);
                    }
                }
            }

            // Returns the collected children with their marks reset. When no limitation applied,
            // it returns all children. When limitations applied but none named an existing child,
            // it returns null.
            if (null != lstRslt)
            {
                foreach (TreeNode childNode in lstRslt)
                {
                    childNode.VisitedInResolve = false;
                }
            }
            else if (false == bLimitationsFound)
            {
                lstRslt = lstChildren;
            }

            return lstRslt;
        }

        protected internal bool IsTraversedInRenderingImpl()
        {
            return IsTraversedInRenderingImpl(true);
        }
        /// <summary>
        /// A node passes if it is visible, if non-visible nodes are not filtered, if its visibility
        /// just changed, or if it carries a traversal attribute. Any active limitations can then
        /// overturn this answer through IsTraversable.
        /// </summary>
        protected internal bool IsTraversedInRenderingImpl(bool filterNonVisible)
        {
            bool bRslt = CurrentTreeNode.Attributes.Visible || filterNonVisible == false || this.VisibilityChange || null != CurrentTreeNode.Attributes.TraversalAttribute;

            if (0 == mTraversalLimitations.Count)
            {
                return bRslt;
            }

            return IsTraversable(bRslt);
        }

        #endregion

        internal virtual bool IsTraversedInRendering()
        {
            return IsTraversedInRenderingImpl();
        }

        /// <summary>
        /// A node that is not selectable when visible is skipped unless its SelectabilityAttribute
        /// is traversable always. Otherwise it is traversed when it is selectable while invisible
        /// or would be rendered, and then only if its bounds for the current path are non-empty.
        /// </summary>
        internal virtual bool IsTraversedInPicking()
        {

            Selectability traversable = CurrentTreeNode.Attributes.Selectability;

            SelectabilityAttribute selectabilityAttr = null;

            if (0 == (traversable & Selectability.SelectableWhenVisible) && ((selectabilityAttr = CurrentTreeNode.Attributes.SelectabilityAttribute) == null || !selectabilityAttr.TraversableAlways))
            {
                return false;
            }
            else if (0 != (traversable & Selectability.SelectableWhenInvisible) || IsTraversedInRenderingImpl())
            {
                bool isOverride;
                Bounds bounds = CurrentGraphNode.GetBoundsByNodePath(NodePath, out isOverride);

                return ! bounds.IsEmpty;
            }

            return false;
        }

        /// <summary>
        /// Same as the rendering test, but it ignores VisibilityChange and always treats
        /// non-visible nodes as filtered.
        /// </summary>
        internal virtual bool IsParticipantInRendering()
        {
            bool bRslt = CurrentTreeNode.Attributes.Visible || null != CurrentTreeNode.Attributes.TraversalAttribute;

            if (0 == mTraversalLimitations.Count)
            {
                return bRslt;
            }

            return IsTraversable(bRslt);
        }

        /// <summary>
        /// The base context lets every node take part in picking. Derived contexts can override
        /// this.
        /// </summary>
        internal virtual bool IsParticipantInPicking()
        {
            return true;
        }

        public View View
        {
            get { return mView; }
            set { mView = value; }
        }

        public View SceneView
        {
            get { return mSceneView; }
        }

        public float DetailCullingSize
        {
            get { return mfDetailCullingSize; }
        }

        internal virtual bool NeedUpdateAttributes()
        {
            return true;
        }

        #region Members

        private const int DefaultPathStackSize = 128;
        /// <summary>
        /// The value the constructor scales into mfDetailCullingSize for the view.
        /// </summary>
        private const float mfDetailCullContraint = 4f;

        private NodePath mNodePath;
        private TreeNode mCurrentNode;
        private Stack<TraversalLimitation> mTraversalLimitations;
        private View mView;
        private View mSceneView;
        //Maximum size in pixels that a detail with a low pixel size can have
        private float mfDetailCullingSize;
        private Attributes.Attributes.TypesIterator mDisabledIterator;
        private Attributes.Attributes.ResolvedWithIterator mResolvedIterator;

        /// <summary>
        /// Cleared by every Push and Pop, so setting it affects only the current node's rendering
        /// test and the copies made from this context.
        /// </summary>
        internal bool VisibilityChange
        {
            get { return mVisibilityChange; }
            set { mVisibilityChange = value; }
        }

        private bool mVisibilityChange;

        #endregion
    }
}
