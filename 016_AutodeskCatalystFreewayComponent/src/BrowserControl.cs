using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //Consists of assembly tree control, favorite folder control and several handlers

    public class BrowserControl : IDisposable, PlugIn.IBrowserControl
    {
        #region private fields

        //behavior for the browser control
        private BrowserBehavior mBehavior;

        //assembly tree browsing
        private AssemblyTree mAssyTree;

        //favorite folders
        private FavoriteFolders mFavoriteFolders;

        //context menu
        private BrowserContextMenu mCtxMenu;

        //drag and drop
        private BrowserDragDrop mDragDrop;

        //event handler
        private BrowserEventHandler mBrowserEventHandler;

        //application
        private Application mApplication;

        //freeway document
        private FreewayDocument mFreewayDocument;

        #endregion

        #region public methods

        /// <summary>
        /// Only the drag and drop handler is created here; the behavior, trees, context menu and
        /// event handler are set later through their properties and stay null until then.
        /// </summary>
        public BrowserControl(Application application, FreewayDocument doc)
        {
            DragDrop = new BrowserDragDrop(this);
            mApplication = application;
            mFreewayDocument = doc;
        }

        #endregion

        public Application Application
        {
            get { return mApplication; }
        }

        public FreewayDocument FreewayDocument
        {
            get { return mFreewayDocument; }
        }

        public BrowserBehavior BrowserControlBehavior
        {
            get { return mBehavior; }
            set { mBehavior = value; }
        }

        public AssemblyTree AssemblyTree
        {
            get { return mAssyTree; }
            set { mAssyTree = value; }
        }

        public FavoriteFolders FavoriteFolders
        {
            get { return mFavoriteFolders; }
            set { mFavoriteFolders = value; }
        }

        public BrowserContextMenu BrowserContextMenu
        {
            get { return mCtxMenu; }
            set { mCtxMenu = value; }
        }

        public BrowserEventHandler BrowserEventHandler
        {
            get { return mBrowserEventHandler; }
            set { mBrowserEventHandler = value; }
        }

        public bool FavFoldersWasShowing { get; set; }

        public BrowserDragDrop DragDrop
        {
            get { return mDragDrop; }
            set { mDragDrop = value; }
        }

        /// <summary>
        /// Reading gives false until both trees are set; setting assumes both are set and applies
        /// the value to each.
        /// </summary>
        public bool IsTransparent
        {
            get
            {
                if (mAssyTree != null &&
                   mFavoriteFolders != null)
                {
                    if (mAssyTree.IsTransparent ||
                        mFavoriteFolders.IsTransparent)
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                mAssyTree.IsTransparent = value;
                mFavoriteFolders.IsTransparent = value;
            }
        }

        /// <summary>
        /// Captures the favorites origin and the bottom offset before the ribbon adjustment moves
        /// the layout, so the old and new values can be compared afterwards.
        /// </summary>
        public void OnResize()
        {
            int prevFavOrigin = FavoriteFolders.TopFrameY0;

            int prevFavFramesBottomOffset = FavoriteFolders.BottomFrame.Extents.Top +
                                    FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion
                                    - this.AssemblyTree.TopFrameY0 + AssemblyTree.msTopFrameYoffset;


            // Must run after the previous values are read and before the current bottom offset is
            // computed.
            AssemblyTree.AdjustForRibbon();

            int currFavFramesBottomOffset = FavoriteFolders.ViewportY1 +
                                    FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion
                                    - AssemblyTree.TopFrameY0 + AssemblyTree.msTopFrameYoffset;

            // now rebalance the height allocated to the variable part of the browser, i.e. the product structure tree and the favorite
            // folders tree. The new bottom boundary is given by currFavFramesBottomOffset
            AssemblyTree.RebalanceVariableBottomOffset(prevFavFramesBottomOffset, currFavFramesBottomOffset);

            // get ready to adjust for mViewportOffset
            AssemblyTree.UpdateTreeBoundingBox(0);
            AssemblyTree.ShiftAndRedraw(0);
            AssemblyTree.UpdateFramesSlider();
            AssemblyTree.ResetBrowserDisplayList();
            // The favorites pane is shifted back by however far its top frame moved; for example,
            // moving from 400 to 380 gives a shift of 20 and then calls with -20.
            int shiftAmount = prevFavOrigin - FavoriteFolders.TopFrameY0;

            // get ready to adjust for mViewportOffset
            FavoriteFolders.UpdateTreeBoundingBox(-shiftAmount);
            FavoriteFolders.ShiftAndRedraw(-shiftAmount);
            FavoriteFolders.UpdateFramesSlider();
            FavoriteFolders.ResetBrowserDisplayList();

            // A model window schedules a deferred draw; any other window is drawn at once.
            ModelWindow mw = AssemblyTree.BrowserWindow as ModelWindow;
            if (mw != null)
                mw.DrawLater();
            else
                AssemblyTree.BrowserWindow.Draw();
        }

        /// <summary>
        /// Hiding remembers whether favorites was showing, so showing the browser again brings
        /// favorites back only in that case.
        /// </summary>
        public void ToggleBrowserVisibility()
        {
            if (AssemblyTree.IsShowing())
            {
                //hide asm tree
                AssemblyTree.Hide();
                FavFoldersWasShowing = FavoriteFolders.IsShowing();
                FavoriteFolders.Hide();
            }
            else
            {
                AssemblyTree.Show();
                if (FavFoldersWasShowing)
                    FavoriteFolders.Show();

                // We now assume that the browser should be adjusted for the story board, including assembling
                AssemblyTree.AdjustForStoryBoard();

                // adjust for 0 mViewportOffset
                AssemblyTree.ViewportVariableBottomOffset = 0;
                AssemblyTree.UpdateTreeBoundingBox(0);
                AssemblyTree.ShiftAndRedraw(0);
                AssemblyTree.UpdateFramesSlider();
                AssemblyTree.ResetBrowserDisplayList();

                // Moves the favorites content so its top component lines up with the top of the
                // viewport.
                int deltaY = FavoriteFolders.TopComponent.GetY() - FavoriteFolders.ViewportY0;

                // adjust for mViewportOffset
                FavoriteFolders.UpdateTreeBoundingBox(-deltaY);
                FavoriteFolders.ShiftAndRedraw(-deltaY);
                FavoriteFolders.UpdateFramesSlider();
                FavoriteFolders.ResetBrowserDisplayList();
            }
        }

        /// <summary>
        /// Does nothing while the assembly tree is hidden, so favorites can only be toggled when
        /// the browser is visible.
        /// </summary>
        public void ToggleFavoriteFoldersVisibility()
        {
            if (AssemblyTree.IsShowing())
            {
                if (FavoriteFolders.IsShowing())
                {
                    FavoriteFolders.Hide();

                    // adjust for 0 mViewportOffset
                    AssemblyTree.ViewportVariableBottomOffset = 0;
                    // With favorites hidden the assembly tree takes over favorites' minimum bottom
                    // offset.
                    AssemblyTree.ViewportMinBottomOffset =
                        FavoriteFolders.ViewportMinBottomOffset;
                    AssemblyTree.UpdateTreeBoundingBox(0);
                    AssemblyTree.ShiftAndRedraw(0);
                    AssemblyTree.UpdateFramesSlider();
                    AssemblyTree.ResetBrowserDisplayList();
                }
                else
                {
                    FavoriteFolders.Show();

                    // We now assume that the browser should be adjusted for the story board, including assembling
                    AssemblyTree.AdjustForStoryBoard();

                    // adjust for 0 mViewportOffset
                    AssemblyTree.ViewportVariableBottomOffset = 0;
                    AssemblyTree.UpdateTreeBoundingBox(0);
                    AssemblyTree.ShiftAndRedraw(0);
                    AssemblyTree.UpdateFramesSlider();
                    AssemblyTree.ResetBrowserDisplayList();

                    int deltaY = FavoriteFolders.TopComponent.GetY() - FavoriteFolders.ViewportY0;

                    // adjust for mViewportOffset
                    FavoriteFolders.UpdateTreeBoundingBox(-deltaY);
                    FavoriteFolders.ShiftAndRedraw(-deltaY);
                    FavoriteFolders.UpdateFramesSlider();
                    FavoriteFolders.ResetBrowserDisplayList();
                }
            }
        }

        // Return true if the pathedObject for occurance instances for the pathedobject are OK
        public bool IsAllowedInFavorites(PathedObject pathedObject)
        {
            // Returns true for a null path or object, and true when no occurrences are found; any
            // single node that cannot be dragged makes it false.
            bool result = true;
            if (pathedObject != null && pathedObject.Object != null)
            {
                Set<BrowserNode> bodyNodes = new Set<BrowserNode>();
                // Get all the instance nodes of this object  ( or any object designed by the pathed object )
                AssemblyTree.TopComponent.FindAllTheObjectOccurrences(pathedObject.Object, bodyNodes);

                // See if all of the pathed objects that identify an instance of a node are draggable
                foreach (BrowserNode n in bodyNodes)
                {
                    if (n != null)
                    {
                        if (!n.IsDraggable)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        #region Implementation of IDisposable


        /// <summary>
        /// Performs application-defined tasks associated with freeing, 
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Take this object off of the system finalizer queue
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, 
        /// releasing, or resetting unmanaged resources.  Including implementation
        /// case that allows these explicit calls to be suppressed.
        /// </summary>
        /// <param name="disposing">if disposing equals true, 
        /// the method has been 
        /// called directly or indirectly by a user's code. Managed and unmanaged 
        /// resources can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the assembly tree is disposed here; the other members are not released by this
            // method.
            if (mAssyTree != null)
            {
                mAssyTree.Dispose();
                mAssyTree = null;
            }
        }

        #endregion
    }
}
