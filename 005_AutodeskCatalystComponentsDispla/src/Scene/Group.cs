using System;
using System.Collections.Generic;
using System.Diagnostics;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using static Autodesk.Catalyst.Components.Display.PlugIn.Globals;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Common;
using SetsNorm = Autodesk.Catalyst.Components.Core.Utility;
using System.Collections;
using System.Linq;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>A group node holding an ordered collection of child nodes</summary>
    [DebuggerDisplay("{ToString()}")]
    public class Group
        : Node
        , System.Collections.Generic.IEnumerable<Node>
        , System.Collections.IEnumerable
        , IGroup
        , Interfaces.Core.IVisitable
    {
        #region Construction

        /// <summary>
        /// Create a group before the scene management system is initialized
        /// </summary>
        public Group(IStorageProvider provider)
            : base(provider)
        {

        }

        /// <summary>
        /// Create a group after the scene management system is initialized
        /// </summary>
        public Group(Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #endregion

        #region Scene Management

        /// <summary>
        /// Bounds are recomputed only when they are dirty for this path; otherwise a cached value
        /// is returned.
        /// </summary>
        public override Bounds GetBoundsByNodePath(NodePath nodePath, out bool isOverride)
        {
            if (BoundsDirtyByNodePath(nodePath))
            {
                Bounds groupBounds = new Bounds(_StorageProvider);

                List<Bounds> childrenBounds = new List<Bounds>();


                isOverride = false;

                foreach (Node node in mlstChildren)
                {
                    bool overrideResult = false;
                    if (nodePath != null)
                    {
                        // Each child is measured with itself pushed onto the path and is popped
                        // straight afterwards, so the caller's path is unchanged on return.
                        nodePath.PushLast(node);
                        childrenBounds.Add(node.GetBoundsByNodePath(nodePath, out overrideResult));
                        nodePath.PopLast();

                        // The result becomes true if any child reports an override and then stays
                        // true.
                        if (!isOverride)
                        {
                            isOverride = overrideResult;
                        }
                        else
                        {
                            isOverride = true;
                        }
                    }
                    else
                    {
                        childrenBounds.Add(node.GetBoundsByNodePath(nodePath, out overrideResult));
                    }
                }

                groupBounds.Add(childrenBounds);


                // Update derived attributes
                Attributes.Attributes attributes = GetAttributesByNodePath(nodePath);
                int count = attributes.Count;
                for (int i = 0; i < count; i++)
                {
                    // Derived attributes can react to the combined child bounds before the group
                    // transform is applied.
                    attributes[i].Update(groupBounds, attributes);
                }

                TransformAttribute transformAttribute = attributes.TransformAttribute;
                if (transformAttribute != null)
                {
                    groupBounds.Transform(transformAttribute.Transform);

                    // A transform that carries an override path makes the bounds depend on the
                    // path, so they are cached per path.
                    if (transformAttribute.OverridePath != null)
                    {
                        isOverride = true;
                    }
                }
                
                // Bounds that do not depend on the path are kept in mBounds; a path of one node
                // cannot differ from it either.
                if (!isOverride || nodePath == null || nodePath.Count == 1)
                {
                    mBounds = groupBounds;
                }
                else
                {
                    if (mOverrideBounds == null)
                    {
                        mOverrideBounds = new Dictionary<NodePath, Bounds>();
                    }
                    NodePath mOverrideBoundsKey;
                    if (mOverrideBounds.ContainsKey(nodePath))
                    {
                        mOverrideBoundsKey = nodePath;
                        mOverrideBounds[mOverrideBoundsKey] = groupBounds;
                    }
                    else
                    {
                        // The caller's path object changes as it is pushed and popped, so a new
                        // key is stored as a copy.
                        mOverrideBoundsKey = new NodePath(nodePath);
                        mOverrideBounds[mOverrideBoundsKey] = groupBounds;
                    }
                }
                return groupBounds;
            }
            else
            {
                
                isOverride = true;


                // Option to compute bounds for individual nodes in the scene (no inheritance)
                Bounds b = null;
				// A bounds entry cached for this exact path is used as an override; otherwise the
				// shared bounds are returned.
				if (nodePath == null || mOverrideBounds == null || !mOverrideBounds.TryGetValue(nodePath, out b))
                {
                    b = mBounds;
                    isOverride = false;
                }
                return b;
            }
        }
        #endregion

        #region Group Object Management

        /// <summary>Add a node to the group collection</summary>
        public void AddNode( Node node )
        {
            // A render in progress is aborted before the child list changes under it.
            Singletons.Application.AbortRender(true);
            if ( null == node )
            {
                throw new System.ArgumentNullException();
            }

			// A node may appear only once in the same group.
			if( null != mlstChildren.Find(node) )
			{
				throw new System.Exception("A node is being added more than once to the group.");
			}

            // Update the scene model
            mlstChildren.AddLast(node);
            node.Attach(this);

            // Post incremental bounds update on group leaf level
			if (node.BoundsDirty || !node.GetBoundsByNodePath(null).IsEmpty )
			{
				InvalidateBounds( null );
			}

            // Update the resolve model
            foreach( TreeNode res in TreeNodes )
            {
                TreeGroup resGroup = res as TreeGroup;
                if (null == resGroup)
                {
                    throw new ArgumentException();
                }
                resGroup.AddChildNode( node );
            }
        }

        /// <summary>
        /// Get all the nodes in the group's children list. Users should not modify the list directly, just get its contents.
        /// </summary>
        /// <returns>The list of an instantiated objects</returns>
        public LinkedList<Node> GetChildrenList()
        {
            return mlstChildren;
        }

        /// <summary>Seek a node in the collection</summary>
        /// <param name="node">A node that could be in the collection</param>
        /// <returns>True if the node is in the collection</returns>
        public bool ContainsNode(Node node)
        {
            return mlstChildren.Contains(node);
        }

        public void RemoveNode(Node node)
        {
            RemoveNode(node, false);
        }

        /// <summary>Remove a node from the collection</summary>
        /// <param name="node">A node previously added to the collection</param>
        public void RemoveNode(Node node, bool bRecursive)
        {
            Singletons.Application.AbortRender(true);
            if ( null == node )
            {
                throw new System.ArgumentNullException();
            }

            // A recursive remove takes the node out of every nested group that holds it, then out
            // of this group if it is a direct child; finding it nowhere is not an error.
            if (bRecursive)
            {
                bool bFound = false;
                foreach (Node n in mlstChildren) 
                {
                    if (n is Group)
                    {
                        Group g = (Group)n;
                        if (n == node)
                        {
                            bFound = true;
                        }
                        else
                        {
                            g.RemoveNode(node, true);
                        }
                    }
                    else
                    {
                        if (n == node)
                        {
                            bFound = true;
                        }
                    }
                }
                if ( bFound )
                    RemoveNode(node);
            }
            else
            {
                // A non-recursive remove throws when the node is not a direct child.
                if (mlstChildren.Remove(node) == false)
                {
                    throw new System.Exception("Node to be removed was not found in the group.");
                }

                LinkedList<TreeNode> instances = TreeNodes;
                if ( null != instances )
                {
                    foreach (TreeNode instance in instances)
                    {
                        TreeGroup groupInstance = instance as TreeGroup;
                        if (null == groupInstance)
                        {
                            throw new ArgumentException();
                        }
                        groupInstance.RemoveChildNode(node);
                    }
                }

                // Incremental bounds update on group leaf level
                if (node.BoundsDirty || !node.GetBoundsByNodePath(null).IsEmpty)
                {
                    InvalidateBounds(null);
                }

                // Update the scene model
                node.Detach(this);
            }
        }

        /// <summary>Empty the group</summary>
        public void ClearNodes()
        {
            // Copy the children so the group can be modified while iterating
            LinkedList<Node> tempNodes = new LinkedList<Node>();
            // The children are copied first because RemoveNode changes mlstChildren while it is
            // being enumerated.
            foreach (Node child in mlstChildren)
            {
                tempNodes.AddLast( child );
            }

            // Remove the child nodes from this group
            foreach ( Node child in tempNodes )
            {
                RemoveNode( child );
            }
        }

        #endregion

        #region Group Internals

        /// <summary>Maintain the shadow path resolved node</summary>
        /// <param name="treeNode">The corresponding resolved node</param>
        internal override void AddTreeNode(TreeNode treeNode)
        {
            base.AddTreeNode(treeNode);

            TreeGroup treeGroup = treeNode as TreeGroup;
            if (null == treeGroup)
            {
                throw new ArgumentException();
            }

            // Add all existing graph children to the new resolved node
            foreach( Node node in mlstChildren )
            {
                // A resolved node added later is given every child that already exists, matching
                // what AddNode does for resolved nodes already present.
                treeGroup.AddChildNode( node );
            }
        }

        /// <summary>
        /// Find all of the descendants in the graph
        /// </summary>
        public override void GetChildren(SetsNorm.Set<Node> children)
        {
            foreach (Node child in this)
            {
                // The set check stops a node reachable along more than one route from being
                // visited twice.
                if (!children.Contains(child))
                {
                    children.Add(child);
                    child.GetChildren(children);
                }
            }
        }

        /// <summary>
        /// Optional in-place dirty optimization
        /// Call this method to reset content of the current node as if it was just instantiated
        /// Derived classes can override this method to clean up additional content or support
        /// additional user interface features.
        /// </summary>
        public override void Reset()
        {
            ClearNodes();
            base.Reset();
        }

        #endregion

        #region Group Properties

        /// <summary>
        /// Count group hierarchy children
        /// </summary>
        /// <returns>Population count</returns>
        public override ulong Children
        {
            get
            {
                ulong count = 0;
                foreach( Node node in mlstChildren )
                {
                    // Counts every descendant, so a node reached through two groups is counted
                    // once for each route.
                    count += 1 + node.Children;
                }
                return count;
            }
        }

        #endregion

        #region IGroup Interface

        public Node FirstChild
        {
            get
            {
                Node node = null;
                if ( mlstChildren.Count > 0 )
                {
                    node = mlstChildren.First.Value;
                }
                return node;
            }
        }

        /// <summary>
        /// Count group direct children
        /// </summary>
        public int Count { get { return mlstChildren.Count; } }

        System.Collections.Generic.IEnumerator<Node> System.Collections.Generic.IEnumerable<Node>.GetEnumerator()
        {
            return mlstChildren.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mlstChildren.GetEnumerator();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Serialize the specified stream with information sufficient to restore the instance state
        /// </summary>
        /// <param name="context">The storage context is providing the serialization hints</param>
        public override void Save(IStorageContext context)
        {
            // Save base Node members
            IStorageStream data = context.CurrentStream;
            data.PushBase("Node");
            base.Save(context);
            data.PopBase();
            
            // Save
            data.SaveLinkedListBase<Node>("Children", mlstChildren);
        }

        /// <summary>
        /// Revise instance from previous version to current version
        /// </summary>
        /// <param name="context">Storage context provides the versioning hints</param>
        public override void Load(IStorageContext context)
        {
            System.UInt64 version = context.CurrentObject.StorageObjectVersion;

            // Only version 0 is read; any other version leaves the group as it stood before Load
            // was called.
            if (0 == version)
            {
                IStorageStream data = context.CurrentStream;
                data.PushBase("Node");
                base.Load(context);
                data.PopBase();
                
                // Load
                this.mlstChildren = new System.Collections.Generic.LinkedList<Node>();
                context.CurrentStream.LoadLinkedListBase<Node>("Children", out mlstChildren);
            }
        }
        #endregion
        
        #region IVisitable Members

        void Interfaces.Core.IVisitable.Accept(Interfaces.Core.VisitorContext context)
        {
            context.VisitThis( this );

            // This group is pushed while its children are visited, so the visitor sees it as their
            // parent.
            context.Push( this );
            foreach( Node node in this )
            {
                context.VisitChild( node );
            }
            context.Pop();
        }

        #endregion

        #region Dispose

        public override void Dispose()
        {
            ClearNodes();
            base.Dispose();
        }

        #endregion

        public override string ToString()
        {
            return String.Format( "{0} Children {1}", base.ToString(), mlstChildren.Count );
        }

        #region Data Members

        /// <summary>Ordered list of references to graph nodes</summary>
        private LinkedList<Node> mlstChildren = new LinkedList<Node>();

        #endregion
    }
}
