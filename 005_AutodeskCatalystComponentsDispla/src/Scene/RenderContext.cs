using System;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>
    /// RenderContext is the context used during rendering pass.  It tracks 
    /// the display list.
    /// </summary>
    internal class RenderContext : Context
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scene"></param>
        public RenderContext( Scene scene, Common.View view )
            : base( view )
        {
            // Checked before the display list is built, so a context never holds a list without a
            // scene.
            if (scene == null)
            {
                throw new ArgumentNullException();
            }

            // The display list keeps the scene; the Scene property reads it back from there.
            mDisplayList = new DisplayList(scene);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="renderContext"></param>
        public RenderContext( RenderContext renderContext ) : base(renderContext)
        {
            // Copies share the same display list object, so nodes resolved on a worker thread add
            // to the caller's list.
            mDisplayList = renderContext.mDisplayList;
            mbDetailCulling = renderContext.mbDetailCulling;
            mbViewCulling = renderContext.mbViewCulling;
            mbBuildDisplayList = renderContext.mbBuildDisplayList;
        }

        /// <summary>
        /// BuildDisplayList flag
        /// </summary>
        public bool BuildDisplayList
        {
            get { return mbBuildDisplayList; }
            set { mbBuildDisplayList = value; }
        }

        /// <summary>
        /// Push TreeNode
        /// </summary>
        /// <param name="treeNode"></param>
        internal override void Push(Resolve.TreeNode treeNode)
        {
            base.Push( treeNode );
        }

        /// <summary>
        /// Pop TreeNode
        /// </summary>
        internal override void Pop()
        {
            base.Pop();
        }

        /// <summary>
        /// Scene currently processed
        /// </summary>
        public Scene Scene
        {
            get { return mDisplayList.Scene; }
        }

        /// <summary>
        /// DisplayList being created.
        /// </summary>
        public DisplayList DisplayList
        {
            get { return mDisplayList; }
        }

        /// <summary>
        /// Detail Culling flag
        /// </summary>
        public bool DetailCulling
        {
            get { return mbDetailCulling; }
            set { mbDetailCulling = value; }
        }

        /// <summary>
        /// View Culling flag
        /// </summary>
        public bool ViewCulling
        {
            get { return mbViewCulling; }
            set { mbViewCulling = value; }
        }

        /// <summary>
        /// Traversal Flag
        /// </summary>
        internal override Attributes.TraversalFlags TraversalFlag
        {
            // Always the rendering pass, whatever the flags say.
            get { return Autodesk.Catalyst.Components.Display.Attributes.TraversalFlags.Rendering; }
        }

        /// <summary>
        /// All three flags start true; a new context culls by detail and by view and builds the
        /// display list unless told otherwise.
        /// </summary>
        private DisplayList mDisplayList = null;
        private bool mbDetailCulling = true;
        private bool mbViewCulling = true;
        private bool mbBuildDisplayList = true;

    } // RenderContext

} // namespace Autodesk.Catalyst.Components.Display.Scene
