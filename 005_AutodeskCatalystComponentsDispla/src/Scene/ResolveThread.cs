using System.Linq;
using System.Threading;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>
    /// ResolveThread is individual thread that resolves the scene for the renderer.
    /// It takes the scene graph and converts the node that are not directly supported
    /// by the renderer.  This could include depth sorting (not hardware transparency), 
    /// breaking down composite tree node into the objects and creating triangle object for 
    /// objects not supported by the graphices card.
    /// </summary>
    internal class ResolveThread
    {

        /// <summary>
        /// Auto-reset: each Set releases one WaitOne, then the handle closes again.
        /// </summary>
        private EventWaitHandle mResolveNodePended = new EventWaitHandle(false, EventResetMode.AutoReset);

        private Resolve.TreeNode mTreeNode;
        private RenderContext mRenderContext;
        private bool mbStopResolve = false;
        private Thread mThread;


        /// <summary>
        /// Constrcutor
        /// </summary>
        public ResolveThread()
        {
            // The thread is created but not started; Start must be called before any node is run.
            mThread = new Thread(Process);
        }

        /// <summary>
        /// TreeNode being resolved
        /// </summary>
        public Resolve.TreeNode TreeNode
        {
            get { return mTreeNode; }
            set { mTreeNode = value; }
        }

        /// <summary>
        /// RenderContext to use during resolve
        /// </summary>
        internal RenderContext RenderContext
        {
            get { return mRenderContext; }
            set { mRenderContext = value; }
        }

        /// <summary>
        /// System thread
        /// </summary>
        internal Thread WorkThread
        {
            get { return mThread; }
        }

        /// <summary>
        /// Set up a TreeNode to be resolved later.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="renderContext"></param>
        internal void SetResolveNode( Resolve.TreeNode treeNode, RenderContext renderContext )
        {
            //If the node or the context is already set just use that.
            if (mTreeNode == treeNode || mRenderContext == renderContext)
            {
                return;
            }

            mTreeNode = treeNode;
            mRenderContext = renderContext;

            //Pend wakeup the worker thread to take a look at the new node id.
            mResolveNodePended.Set();
        }

        /// <summary>
        /// Determine if the ResolveThread is idle.
        /// </summary>
        /// <returns></returns>
        internal bool IsIdle()
        {
            if (mThread == null)
            {
                return false;
            }

            // Idle means both fields are cleared; the worker clears them only after Render
            // returns.
            return mTreeNode == null && null == mRenderContext;
        }

        /// <summary>
        /// Process the nodes that are set for rendering.
        /// </summary>
        internal void Process()
        {
            while (!mbStopResolve)
            {
                // Checked before the first wait, so a node set before the loop starts still runs.
                if (mRenderContext != null && mTreeNode != null)
                {
                    mTreeNode.Render(mRenderContext);
                    mTreeNode = null;
                    mRenderContext = null;
                }

                // Blocks until SetResolveNode or Stop signals; the stop flag is read again after
                // waking.
                mResolveNodePended.WaitOne();
            }
        }

        /// <summary>
        /// Start the system thread
        /// </summary>
        internal void Start()
        {
            if (mThread == null)
            {
                return;
            }

            mThread.Start();
        }

        /// <summary>
        /// Stop the system thread
        /// </summary>
        internal void Stop()
        {
            if (mThread == null)
            {
                return;
            }

            mbStopResolve = true;
            // Without this signal a worker blocked in WaitOne would never see the stop flag and
            // Join would hang.
            mResolveNodePended.Set(); //Wake up just in case it is sleeping.

            // Blocks until the current Render, if any, has finished.
            mThread.Join();
        }
    }
}
