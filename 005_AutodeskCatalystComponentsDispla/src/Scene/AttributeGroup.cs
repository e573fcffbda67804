using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Common;

using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>
    /// This class defines a group of attributes.  An AttributeGroup can be added to a scene repeatedly
    /// at different paths which can be anywhere within the Scene.  Each different path to which an
    /// AttributeGroup is added will cause the attributes of the group to apply to all the nodes along
    /// that path.
    /// </summary>
    public class AttributeGroup
    {
        #region Constructor

        internal AttributeGroup()
        {

        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the group's attributes (creating the group of them if does not currently have any).
        /// </summary>
        public Attributes.Attributes Attributes
        {
            get
            {

                if (mAttributes == null)
                {
                    mAttributes = new Attributes.Attributes();
                }

                return mAttributes;
            }
        }

        /// <summary>
        /// Add a Path to this Group.  
        /// If there are shared
        /// nodes in the paths of this Group and other Groups, inconsistent response
        /// when attempting to modify properties that are shared by the Groups, i.e.
        /// transform.  Remove the attribute that is ambiguous.  
        /// Update of attributes after addition is user responsibility.
        /// </summary>
        /// <param name="path">
        /// NodePath object to add to the node path list.
        /// </param>
        public void Add(NodePath path)
        {
            // Invalid paths are ignored without any error.
            if (!path.IsValid)
            {
                return;
            }
            if (null == mNodes)
            {
                mNodes = new System.Collections.Generic.Dictionary<NodePath, int>();
            }

            // Paths are reference-counted; only the first add of a path registers the group with
            // the last node, so adding a path again just raises the count.
            if (mNodes.ContainsKey(path))
            {
                mNodes[path]++;
            }
            else
            {
                mNodes.Add(path, 1);
                // The group is registered on the last node of the path, the one the attributes
                // target.
                path.Last.AddAttributeGroup(path, this);
            }
        }

        /// <summary>
        /// Remove a Path from this Group.  
        /// Update of attributes after removal is user responsibility.
        /// </summary>
        /// <param name="path">
        /// NodePath object to remove from the node path list.
        /// </param>
        public void Remove(NodePath path)
        {
            if (!path.IsValid)
            {
                return;
            }
            if (mNodes != null)
            {
                if (mNodes.ContainsKey(path))
                {
                    // The group is taken off the node only when the last reference goes; earlier
                    // removals just lower the count.
                    if (mNodes[path] == 1)
                    {
                        path.Last.RemoveAttributeGroup(path, this);
                        mNodes.Remove(path);
                    }
                    else
                    {
                        mNodes[path]--;
                    }
                }
            }
        }
        #endregion



        #region Dirty Flags & Staleness Propagation

        internal DirtyFlags NodeDirtyFlags
        {
            get
            {
                // The flags are gathered once, when none are set yet; attributes added later are
                // not reflected once a flag is cached.
                if (0 == (byte)mNodeDirtyFlags)
                {
                    for (int index = 0; index < Attributes.Count; ++index)
                    {
                        mNodeDirtyFlags |= Attributes[index].NodeDirtyFlags;
                    }
                }
                return mNodeDirtyFlags;
            }

        }

        #endregion

        #region Private nested classes.

        /// <summary>
        /// An interface that defines how a visitor should behave with respect to nodes.
        /// </summary>
        public interface IPathsVisitor
        {
            /// <summary>
            /// Visit a node path.
            /// </summary>
            /// <param name="path"> The node path to be visited.</param>
            void Visit(NodePath path);
        }

        public void Accept(IPathsVisitor visitor)
        {
            if (mNodes == null)
            {
                return;
            }
            // Each distinct path is visited once, no matter how many times it was added.
            foreach (NodePath path in mNodes.Keys)
            {
                visitor.Visit(path);
            }
        }
        #endregion

        #region Member Variables

        Attributes.Attributes mAttributes = null;
        Dictionary<NodePath, int> mNodes = null;

        DirtyFlags mNodeDirtyFlags;

        #endregion
    }
}
