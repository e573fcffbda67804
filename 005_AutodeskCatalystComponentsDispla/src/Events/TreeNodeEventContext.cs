namespace Autodesk.Catalyst.Components.Display.Events
{
    using Scene = Scene.Resolve;

    /// <summary>
    /// Context for tree node events
    /// </summary>
    public class TreeNodeEventContext : DisplayEventContext
    {
        /// <summary>
        /// Parent, child and top are stored exactly as passed; the constructor checks none of them
        /// for null.
        /// </summary>
        private Scene.TreeGroup mParent;
        private Scene.TreeNode mChild;
        private Scene.TreeNode mTop;
        /// <summary>
        /// Tells handlers which parts of the node changed. When the caller passes nothing, this
        /// defaults to AttributesDirty.
        /// </summary>
        private Common.DirtyFlags mDirtyFlags;

        /// <summary>
        /// Constructs a <see cref="TreeNodeEventContext"/> from the TreeNode
        /// hierarchy status and the dirty bits
        /// </summary>
        public TreeNodeEventContext(
            Scene.TreeNode top, 
            Scene.TreeGroup parent,
            Scene.TreeNode child,
            Common.DirtyFlags dirtyFlags = Common.DirtyFlags.AttributesDirty)
        {
            mParent = parent;
            mChild = child;
            mTop = top;
            mDirtyFlags = dirtyFlags;
        }

        public Scene.TreeGroup Parent { get { return mParent; } }
        public Scene.TreeNode Child { get { return mChild; } }
        public Scene.TreeNode Top { get { return mTop; } }
        public Common.DirtyFlags DirtyFlags { get { return mDirtyFlags; } }
    }
}
