using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Describes a node path that is being added to or removed from the scene.
    /// </summary>
    public class DirtyContext
    {
        /// <summary>
        /// adding is true when the path is being added to the scene and false when it is being
        /// removed.
        /// </summary>
        public DirtyContext(NodePath nodePath, bool adding)
        {
            mNodePath = nodePath;
            mAdding = adding;
        }

        #region Properties

        public NodePath NodePath
        {
            get { return mNodePath; }
        }

        public bool Adding
        {
            get { return mAdding; }
        }

        #endregion

        #region private Data

        NodePath mNodePath;
        bool mAdding;

        #endregion
    }
}
