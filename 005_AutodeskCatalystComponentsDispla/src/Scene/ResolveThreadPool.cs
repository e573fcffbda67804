using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;
using System.Threading;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>
    /// Resolve thread pool is holding a number of resolve threads to be used
    /// to resolve the scene in a multi-thread approach.
    /// </summary>
    internal class ResolveThreadPool
    {

        private ResolveThreadPool() { }

        private List<ResolveThread> mThreads = new List<ResolveThread>();
        private static ResolveThreadPool mThreadPool;

        /// <summary>
        /// ResolveThreadPool instance
        /// </summary>
        internal static ResolveThreadPool Instance
        {
            get
            {
                // Lazily created with no lock; the setter can also replace or clear the shared
                // pool.
                if (mThreadPool == null)
                {
                    mThreadPool = new ResolveThreadPool();
                }
                return mThreadPool;
            }
            set { mThreadPool = value; }
        }

        /// <summary>
        /// Start system threads
        /// </summary>
        internal void Start()
        {
            // On a single processor no threads are made, so Process always renders on the calling
            // thread.
            if (System.Environment.ProcessorCount <= 1)
            {
                return;
            }

            // One worker per logical processor, e.g. 8 threads on an 8-way machine.
            for (int NdxCore = 0; NdxCore < System.Environment.ProcessorCount; ++NdxCore)
            {
                ResolveThread resolveTask = new ResolveThread();
                resolveTask.Start();
                resolveTask.WorkThread.Name = String.Format("Scene Resolve Pool: {0}", NdxCore);
                mThreads.Add(resolveTask);
            }
        }

        /// <summary>
        /// Stop system threads.
        /// </summary>
        internal void Stop()
        {
            foreach (ResolveThread resolve in mThreads)
            {
                resolve.Stop();
            }
            mThreads.Clear();
        }

        /// <summary>
        /// Kick off a resolve of the tree node.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="renderContext"></param>
        internal void Process( TreeNode treeNode, RenderContext renderContext )
        {
            // Only dirty nodes are handed off; clean nodes render directly on the caller.
            if( treeNode.Dirty )
            {
                foreach (ResolveThread resolve in mThreads)
                {
                    // A worker never queues onto itself, so a node rendered on a worker can hand
                    // children to other workers.
                    if (resolve.WorkThread != Thread.CurrentThread)
                    {
                        bool lockTaken = false;
                        try
                        {
                            // The lock on the ResolveThread object keeps two callers from claiming
                            // the same idle worker.
                            Monitor.Enter(resolve, ref lockTaken);
                            // Can we use this worker thread
                            if (resolve.IsIdle())
                            {
                                // Set the resolve node
                                resolve.SetResolveNode(treeNode, new RenderContext(renderContext));
                                return;
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(resolve);
                            }
                        }
                    }
                }
            }

            //Process directly using the working thread.
            treeNode.Render( renderContext );
        }
    }
}
