/*
 * Keeps a tree of browser nodes as a heads-up display over the document's model window, with the
 * node rows clipped to a viewport framed by top, left and bottom frame gadgets and a slider. Build
 * places the frames and nodes. UpdateTreeBoundingBox, ShiftAndRedraw and UpdateFramesSlider then
 * work together to scroll by whole rows, keep the last row near the viewport bottom, and size and
 * place the slider. On each draw, DrawBrowserTree rebuilds the selected, preselected,
 * child-selected and active node lists from the document's sets. It resets the cached node-gadget
 * display list when any list changes. Show, Hide, the opacity setters and the hit-testing
 * overrides connect the tree to the window's heads-up display set.
 */
namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using Autodesk.Catalyst.Components.AutoCamLink;
    using Autodesk.Catalyst.Components.Body;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.PlugIn;
    using Autodesk.Catalyst.Components.Display.Renderer;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Names;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Components.Model.Settings;
    using Autodesk.Catalyst.Components.OverlayControls.Utils;
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
    using Autodesk.Catalyst.PlugIns.ACSupport.Commands.View;
    using System.Drawing;
    using Forms = System.Windows.Forms;
    using Storyboard = Autodesk.Catalyst.Components.AutoCamLink.Storyboard;
    using Commands = Autodesk.Catalyst.Components.Interfaces.Names.Commands;

    /// <summary>
    /// Browser tree, which keeps a tree of BrowserNodes, displays the tree and supports interaction with the tree.
    /// </summary>
    public class BrowserTree : HeadsUpDisplay, System.IDisposable
    {
        #region Constants

        /// <summary>
        /// Offsets from the top frame to the viewport's top-left corner. ViewportX0 adds 12 to
        /// msTopFrameX0, and ViewportY0 adds 3 below the bottom of the top frame.
        /// </summary>
        private static readonly int msViewportX0offset = 12;
        private static readonly int msViewportY0offset = 3;

        public static readonly int msNodeXOffset = 30;
        /// <summary>
        /// Height of every row. Row numbers, scroll steps, the drag-scroll edge bands, the bounding
        /// box height and the minimum viewport height all multiply or divide by this value.
        /// </summary>
        public static readonly int msNodeYOffset = 24;
        /// <summary>
        /// Empty rows added below the last visible node when UpdateTreeBoundingBox computes the
        /// tree's height, so the box reaches two row heights past the last node.
        /// </summary>
        public static readonly int bottomExtraRows = 2;
        /// <summary>
        /// Added to a node's bottom edge in ShiftAndRedraw so that the test checks the node's last
        /// pixel row. A node 24 high at Y 100 is tested at 100 and at 123.
        /// </summary>
        public static readonly int hitVisibleTolerance = -1;

        // frame sizes
        internal static int msTopFrameX0 = 18;
        internal static readonly int msTopFrameYoffset = 5;
        internal static readonly int msFavoriteFoldersOffset = 2; // as a result from dragging the frame up a bit by 2 pixels
        internal static readonly int msTopFrameWidth = 244;
        internal static readonly int msTopFrameHeight = 20;
        internal static readonly int msBottomFrameWidth = 244;
        internal static readonly int msBottomFrameHeight = 7;

        /// <summary>
        /// Gap kept between the end of the slider path and the viewport bottom. UpdateFramesSlider
        /// subtracts it from the path length and from the position of the bottom end cap.
        /// </summary>
        private static readonly int sliderPathBottomOffset = 8;
        internal static readonly int msSliderGuideWidth = 12;
        internal static readonly int msSliderCursorHeight = 47;

        #endregion

        /// <summary>
        /// Flipped by ToggleFeatureNodeVisibility. Within this class the value is only stored and
        /// returned.
        /// </summary>
        private bool mbShowFeatureNodes = true;
        private Attributes mDisplayAttributes = Shapes.BrowserDisplayAttributes();
        /// <summary>
        /// Opacity that IsTransparent restores when it is set to true. Setting it to false saves
        /// the current opacity here before forcing 1. It starts at 1, so turning transparency on
        /// without first turning it off gives full opacity.
        /// </summary>
        private float mCachedOpacity = 1f;

        #region Fields

        /// <summary>
        /// Node gadgets are drawn into the cached mGadgetDisplayList. Frame gadgets are redrawn on
        /// every DrawBrowserTree call and are hit-tested before nodes in GetHitItem.
        /// </summary>
        private BrowserNodeGadgets mNodeGadgets;
        private BrowserFrameGadgets mFrameGadgets;
        /// <summary>
        /// The single heads-up item that GetHitItem returns for any hit and HudItem exposes, so
        /// callers see the whole tree as one item.
        /// </summary>
        private BrowserRegion mRegion;

        /// <summary>
        /// Cached display list of all node gadgets. DrawBrowserTree rebuilds it only after
        /// ResetBrowserDisplayList has set it to null.
        /// </summary>
        private DisplayList mGadgetDisplayList;
        /// <summary>
        /// While this is not null, both Draw and OnDrawOverlay render it after the tree.
        /// </summary>
        private DisplayList mDragDisplayList;

        /// <summary>
        /// Null whenever the tree fits the viewport or the slider path is too short.
        /// UpdateFramesSlider creates and drops it, and HasSlider, ScrollWhileDrag and Bounds
        /// depend on whether it is null.
        /// </summary>
        private BrowserSlider mSlider;
        private BrowserTopFrame mTopFrame;
        private BrowserLeftFrame mLeftFrame;
        private BrowserBottomFrame mBottomFrame;
        private BrowserSplitter mSplitter;

        // list visible nodes
        private BrowserNodesByRow mVisibleNodes;
        /// <summary>
        /// Root node of the tree. GetHitItem numbers rows from the root's Y position, with row 1
        /// being the root's own row; VisibleTopRow and VisibleBottomRow use the same numbering.
        /// </summary>
        private BrowserNode mTopComponent;

        // information pane
        private bool mInfoPaneOn;
        /// <summary>
        /// Entries are invalidated in ResetBrowserDisplayList. This class only creates the list and
        /// reads it.
        /// </summary>
        private System.Collections.Generic.List<BrowserInfoPane> mBrowserInfoPaneList;

        // highlight Lists
        private System.Collections.Generic.List<BrowserNode> mSelectedNodes;
        /// <summary>
        /// The preselected, active and child-selected lists are replaced on every DrawBrowserTree
        /// call by the List methods. Only mChildSelectedNodes is created in the constructor, so
        /// each List method treats a null previous list as empty.
        /// </summary>
        private System.Collections.Generic.List<BrowserNode> mPreselectedNodes;
        private System.Collections.Generic.List<BrowserNode> mActiveNodes;
        private System.Collections.Generic.List<BrowserNode> mChildSelectedNodes;

        // shift-select List
        private System.Collections.Generic.List<BrowserNode> mSelectionUsingShift = new System.Collections.Generic.List<BrowserNode>();
        /// <summary>
        /// Anchor node for shift-range selection. It is only stored here, together with the
        /// shift-selection list above.
        /// </summary>
        private BrowserNode mLastSelectedNode;

        // fading behavior
        private HeadsUpDisplayBehavior mBrowserFadeBehavior;

        // drawing booleans
        private bool mbIsShowing = false;
        /// <summary>
        /// Set by UpdateFramesSlider when the viewport is shorter than one row. DrawBrowserTree
        /// then returns an empty display list.
        /// </summary>
        private bool mbDrawSuspended = false;
        /// <summary>
        /// True when the stored user settings choose the stereo renderer. In that case Draw renders
        /// through the heads-up context and OnDrawOverlay does nothing; otherwise the reverse
        /// holds, so each frame is drawn on exactly one path.
        /// </summary>
        private bool mbDrawForHUD = false;
        /// <summary>
        /// Storyboard visibility last seen by CheckStoryBoardStatus. A difference from the current
        /// visibility is what counts as a mode change.
        /// </summary>
        internal bool mIsStoryVisible = false;

        // scrolling while dragging
        private int mDeltaY;
        /// <summary>
        /// True while the loop in ScrollWhileDrag runs. A call made from inside DoEvents only
        /// updates mDeltaY, the signed step for each loop pass, and returns, so the running loop
        /// changes direction or stops.
        /// </summary>
        private bool mbHeartThrobbing = false;

        #endregion

        #region Properties

        /// <summary>
        /// last selected node used in performing shift selection
        /// </summary>
        public BrowserNode LastSelectionForShiftSelection
        {
            get
            {
                return mLastSelectedNode;
            }
            set
            {
                mLastSelectedNode = value;
            }
        }

        /// <summary>
        /// list of nodes selected using shift
        /// </summary>
        public System.Collections.Generic.List<BrowserNode> SelectedNodesUsingShift
        {
            get
            {
                return mSelectionUsingShift;
            }
            set
            {
                mSelectionUsingShift = value;
            }
        }

        /// <summary>
        /// Property for the BrowserControl.BrowserSlider
        /// </summary>
        internal BrowserSlider BrowserSlider
        {
            // Set to null when UpdateFramesSlider removes the slider, so readers must check for
            // null.
            get { return mSlider; }
            set { mSlider = value; }
        }

        public BrowserControl BrowserControl { get; set; }

        public Attributes DisplayAttributes
        {
            get { return mDisplayAttributes; }
        }

        #region Screen Location Properties

        // top frame position
        public int TopFrameY0 { get; set; }

        // The inControl model sheet offsets the viewport from the bottom, which means that we start to cut off browser
        // nodes. Allow this browser to request a max when they are docked.
        public int ViewportMinBottomOffset { get; set; }

        // a runtime property which makes it convenient to reduce the viewport bottom
        public int ViewportVariableBottomOffset { get; set; }

        // BoundingBox, position and dimensions
        public int BoundingBoxX0 { get; set; }

        public int BoundingBoxY0 { get; set; }

        public int BoundingBoxX1 { get; set; }

        public int BoundingBoxY1 { get; set; }

        // slider (note that most slider info in 'BrowserSlider') is also loacal to the browser
        public int TopSliderY { get; set; }

        public int BottomSliderY0 { get; set; }

        public int BottomSliderY1 { get; set; }

        public int ViewportX0
        {
            // msTopFrameX0 is writable, so the viewport's left edge follows any change to the top
            // frame's X.
            get { return (msTopFrameX0 + msViewportX0offset); }
        }

        public int ViewportY0
        {
            get
            {
                // Before Build creates the top frame, its height counts as zero. For that reason
                // the constructor's first ViewportY0 equals TopFrameY0 + 3.
                int topframeheight = 0;
                if (mTopFrame != null)
                {
                    topframeheight = mTopFrame.Extents.Height;
                }

                return TopFrameY0 + topframeheight + msViewportY0offset;
            }
        }

        public int ViewportY1
        {
            // The viewport bottom is the client height minus both bottom offsets. For example, a
            // height of 600, a minimum offset of 40 and a variable offset of 0 give 560.
            get { return mWindow.ClientWindowSize.Height - this.ViewportMinBottomOffset - this.ViewportVariableBottomOffset; }
        }

        public int SliderX0
        {
            get
            {
                // Centres the slider on the top frame's left edge. A slider 12 wide gives 18 - 6 +
                // 1 = 13.
                int SliderWidth = mSlider.Extents.Width;
                return msTopFrameX0 - SliderWidth / 2 + 1;
            }
        }

        public int TopSliderY0
        {
            get
            {
                // Reads mTopFrame without a null check, unlike ViewportY0, so it is valid only
                // after Build.
                int topframeheight = mTopFrame.Extents.Height;
                return TopFrameY0 + topframeheight;
            }
        }

        // min and max y for splitter
        public int SplitterMinY
        {
            get
            {
                // The splitter can rise no higher than one row below the viewport top plus the
                // bottom frame's height, which keeps at least one row on screen.
                return ViewportY0 + msNodeYOffset + this.BottomFrame.Extents.Height;
            }
        }

        public int SplitterMaxY
        {
            get
            {
                // The lower splitter limit is the full window height less the reserved bottom
                // offset, extended by the bottom frame's height.
                return mWindow.Size.Height - this.ViewportMinBottomOffset + mBottomFrame.Extents.Height;
            }
        }

        public Rectangle Viewport
        {
            get
            {
                // The width runs to the tree's right edge, BoundingBoxX1, so the rectangle widens
                // as wider nodes become visible.
                return new Rectangle(ViewportX0, ViewportY0, BoundingBoxX1 - ViewportX0, ViewportY1 - ViewportY0);
            }
        }

        public int VisibleTopRow
        {
            get
            {
                // Once content is scrolled up, BoundingBoxY0 lies above ViewportY0. For example, a
                // ViewportY0 of 30 and a BoundingBoxY0 of -18 give 48 / 24 + 1 = row 3. An
                // unscrolled tree gives row 1.
                int relative = ViewportY0 - BoundingBoxY0;
                return relative / msNodeYOffset + 1;
            }
        }

        public int VisibleBottomRow
        {
            get
            {
                // The tree's height below the viewport top is capped at the viewport height, so
                // the bottom row never passes the viewport. With a top row of 3, a capped height
                // of 200 gives 3 + 8 - 1 = 10.
                int lockedY1 = BoundingBoxY1 - ViewportY0;
                int visibleHeight = ViewportY1 - ViewportY0;
                if (lockedY1 > visibleHeight)
                {
                    lockedY1 = visibleHeight;
                }
                return this.VisibleTopRow + (lockedY1 / msNodeYOffset) - 1;
            }
        }

        public Autodesk.Catalyst.Components.Framework.Objects.Window BrowserWindow
        {
            get
            {
                return this.mWindow;
            }
        }

        #endregion

        #region Membership Properties

        public BrowserNodeGadgets NodeGadgets
        {
            get { return mNodeGadgets; }
        }

        public BrowserFrameGadgets FrameGadgets
        {
            get { return mFrameGadgets; }
        }

        public BrowserNode TopComponent
        {
            get { return mTopComponent; }
            set { mTopComponent = value; }
        }

        public BrowserNodesByRow VisibleNodes
        {
            get { return mVisibleNodes; }
        }

        public ModelDocument Document
        {
            // Returns null if the base document is not a ModelDocument.
            get { return base.Document as ModelDocument; }
            set { base.Document = value; }
        }

        public System.Collections.Generic.List<BrowserInfoPane> BrowserInfoPaneList
        {
            get { return mBrowserInfoPaneList; }
        }

        public bool ShowInfoPane
        {
            get { return mInfoPaneOn; }
            set { mInfoPaneOn = value; }
        }

        public bool ShowFeatureNodes
        {
            get
            {
                return this.mbShowFeatureNodes;
            }
            set
            {
                this.mbShowFeatureNodes = value;
            }
        }

        public Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayItem HudItem
        {
            get
            {
                return mRegion;
            }
        }

        public System.Collections.Generic.List<BrowserNode> SelectedNodes
        {
            get
            {
                return mSelectedNodes;
            }

            set
            {
                mSelectedNodes = value;
            }
        }

        /// <summary>
        /// preselected List
        /// </summary>
        public System.Collections.Generic.List<BrowserNode> PreselectedNodes
        {
            get
            {
                return mPreselectedNodes;
            }

            set
            {
                mPreselectedNodes = value;
            }
        }

        /// <summary>
        /// active List; typically this is just one node, the instance of an active component
        /// </summary>
        internal System.Collections.Generic.List<BrowserNode> ActiveNodes
        {
            get
            {
                return mActiveNodes;
            }

            set
            {
                mActiveNodes = value;
            }
        }

        /// <summary>
        /// List of child inside selected nodes
        /// </summary>
        internal System.Collections.Generic.List<BrowserNode> ChildSelectedNodes
        {
            get
            {
                return mChildSelectedNodes;
            }
        }

        #endregion

        /// <summary>
        /// BrowserBehavior Property
        /// </summary>
        public BrowserBehavior BrowserControlBehavior
        {
            // Forwards to BrowserControl, which must already be assigned.
            get { return this.BrowserControl.BrowserControlBehavior; }
            set { this.BrowserControl.BrowserControlBehavior = value; }
        }

        /// <summary>
        /// DragDisplayList Property
        /// </summary>
        public Autodesk.Catalyst.Components.Display.Renderer.DisplayList DragDisplayList
        {
            get { return mDragDisplayList; }
            set { mDragDisplayList = value; }
        }

        /// <summary>
        /// TopFrame Property
        /// </summary>
        public BrowserTopFrame TopFrame
        {
            get { return mTopFrame; }
        }

        /// <summary>
        /// LeftFrame Property
        /// </summary>
        public BrowserLeftFrame LeftFrame
        {
            get { return mLeftFrame; }
        }

        /// <summary>
        /// BottomFrame Property
        /// </summary>
        public BrowserBottomFrame BottomFrame
        {
            get { return mBottomFrame; }
        }

        /// <summary>
        /// Splitter Property
        /// </summary>
        public BrowserSplitter Splitter
        {
            get { return mSplitter; }
            set { mSplitter = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application">the application that owns this tree</param>
        /// <param name="document">document whose default model window is drawn on</param>
        /// <param name="browser">browser control that holds this tree</param>
        public BrowserTree(Application application, ModelDocument document, BrowserControl browser)
            : base(application)
        {
            this.Document = document;
            this.BrowserControl = browser;
            // mWindow is the base class's window field. The viewport bounds, the heads-up display
            // set and hit testing all use this window.
            mWindow = document.DefaultModelWindow;

            mNodeGadgets = new BrowserNodeGadgets { };
            mFrameGadgets = new BrowserFrameGadgets { };

            SetImages(Statics.Empty, Statics.Empty);

            // Wraps this tree in the single item that hit tests report.
            mRegion = new BrowserRegion(this);
            mRegion.ImageForHighlight = Statics.Empty;
            mRegion.RegionColor = Color.FromArgb(255, 0, 0);

            this.mVisibleNodes = new BrowserNodesByRow();

            //establish upper left of viewport
            BoundingBoxX0 = ViewportX0;
            // At this point the top frame does not exist yet, so this Y is TopFrameY0 + 3. Build
            // and UpdateTreeBoundingBox later replace both values.
            BoundingBoxY0 = ViewportY0;
            mBrowserInfoPaneList = new System.Collections.Generic.List<BrowserInfoPane>();

            // set browser fade-out behavior
            mBrowserFadeBehavior = new FadeOnNoDragMoveBehavior(this);

            // Determine if these browser HUD tied draw calls
            ModelSettings settings = Autodesk.Catalyst.Components.Core.Utility.Settings.DeserializeUserSettings<ModelSettings>(Autodesk.Catalyst.Components.Interfaces.Names.Settings.ModelSettings.UniqueIdentifier);
            // The renderer choice is read once here, so a later settings change does not switch
            // between the Draw and OnDrawOverlay paths for this tree.
            if (settings.eDefaultRenderer == RendererType.Stereo)
            {
                this.mbDrawForHUD = true;
            }

            // Created up front because ListChildSelectedNodes reads its Count before anything else
            // assigns it.
            mChildSelectedNodes = new System.Collections.Generic.List<BrowserNode>();
        }

        #endregion

        #region Methods

        public void ResetExtentsSliderAndRedraw()
        {
            // ignore if no component assigned
            bool wasDisplayed = false;
            // Removes every node from the window, then adds them back starting at the root's
            // current position. This recomputes the layout without scrolling before the bounds and
            // slider are refreshed.
            if (TopComponent != null)
            {
                TopComponent.RecursivelyRemoveFromWindow(this.TopComponent, ref wasDisplayed);
                System.Drawing.Point position = new System.Drawing.Point(TopComponent.GetX(), TopComponent.GetY());
                // Both recursive calls update this flag by reference, so it is cleared between the
                // remove pass and the add pass.
                wasDisplayed = false;
                TopComponent.RecursivelyAddToWindow(ref position, this.TopComponent, ref wasDisplayed);
            }
            this.UpdateTreeBoundingBox(0);
            this.UpdateFramesSlider();
        }

        public void ShiftAndRedraw(int deltaY)
        {
            // Visits every entry in VisibleNodes, not just the rows on screen, so nodes that are
            // off screen also move by the same amount.
            foreach (System.Collections.Generic.KeyValuePair<int, BrowserNode> pair in this.VisibleNodes)
            {
                BrowserNode node = pair.Value;
                node.RemoveFromWindow();

                int row = pair.Key;
                System.Drawing.Point p = new System.Drawing.Point(node.GetX(), node.GetY() + deltaY);
                // Both callers run UpdateTreeBoundingBox(deltaY) first, so the row range tested
                // here already reflects the shift. A node is redrawn only if its row is in range
                // and both its top and its last pixel row fall inside the viewport.
                if (row >= VisibleTopRow && row <= VisibleBottomRow &&
                    this.HitVisible(p.Y) && this.HitVisible(p.Y + node.Height + hitVisibleTolerance))
                {// make it visible again in new position
                    node.AddToWindow(ref p);
                }
                else
                {// update node even though it's not visible yet
                    // Hidden nodes still receive their new position, so later scrolls and hit
                    // tests see consistent coordinates.
                    node.SetPosition(ref p);
                }
            }
        }

        public void UpdateTreeBoundingBox(int d)
        {
            // Without a root node, the box keeps its previous values and no event is raised.
            if (TopComponent == null)
            {
                return;
            }

            int visibleNodeCount = VisibleNodes.Count();

            this.BoundingBoxX0 = TopComponent.BoundingBoxX0;
            // d is a pending vertical shift. Scroll and ScrollWhileDrag pass it before
            // ShiftAndRedraw moves the nodes, so it is added to the root's current Y.
            this.BoundingBoxY0 = TopComponent.BoundingBoxY0 + d;
            this.BoundingBoxX1 = TopComponent.BoundingBoxX1;

            // find X range
            foreach (System.Collections.Generic.KeyValuePair<int, BrowserNode> pair in this.VisibleNodes)
            {
                BrowserNode node = pair.Value;
                // X1 grows to the widest visible node but is never reduced below the root's own
                // right edge.
                if (node.BoundingBoxX1 > BoundingBoxX1)
                {
                    BoundingBoxX1 = node.BoundingBoxX1;
                }
            }

            // The height counts one row per visible node plus the extra rows. For example, a root
            // Y0 of 30, d of 0 and 10 nodes give 30 + 12 × 24 = 318.
            this.BoundingBoxY1 = TopComponent.BoundingBoxY0 + d + (visibleNodeCount + bottomExtraRows) * BrowserTree.msNodeYOffset;
            // Raised on every update that has a root node, including the ones during drag
            // scrolling.
            FireBoundingBoxUpdated(this, new System.EventArgs());
        }

        /// <summary>
        /// Note: During drag and drop it is possible for the TopComponent to be Null.  Do not remove the null check in this method.
        /// </summary>
        public virtual void UpdateFramesSlider()
        {
            // suspend update if tree has no height
            if (ViewportY1 >= ViewportY0 + msNodeYOffset)
            {// valid size
                // The viewport must hold at least one row; for example, a ViewportY0 of 60 needs a
                // ViewportY1 of at least 84. When it does, drawing resumes and the bottom frame is
                // moved to the viewport bottom.
                mbDrawSuspended = false;
                Point position = new Point(msTopFrameX0, ViewportY1);
                mBottomFrame.SetPosition(position);
                if (this.LeftFrame != null)
                {
                    this.LeftFrame.Invalidate();
                }
            }
            else
            {// invalid size
                // If the viewport is too short, drawing is suspended and the slider is left as it
                // is.
                mbDrawSuspended = true;
                return;
            }

            // BBheight is the tree's full height, and visheight is the viewport height. Comparing
            // the two decides whether a slider is needed.
            int BBheight = BoundingBoxY1 - BoundingBoxY0;
            int visheight = ViewportY1 - ViewportY0;

            // test lock condition
            if (BoundingBoxY1 <= ViewportY1 && VisibleTopRow != 1)
            {// lock last node to bottom of viewport
                // When the tree's bottom has risen above the viewport bottom while scrolled, the
                // tree is moved down by the gap, but never past the point where the top row
                // returns to the viewport top. For example, with a viewport from 30 to 300 and a
                // box from -90 to 250, the move is min(50, 120) = 50, which Scroll rounds to 48.
                int lock_delta = ViewportY1 - BoundingBoxY1;
                int near_delta = ViewportY0 - BoundingBoxY0;
                if (lock_delta >= near_delta)
                {
                    lock_delta = near_delta;
                }
                int newy = BoundingBoxY0 + lock_delta;
                // shift if necessary
                if (TopComponent != null)
                {
                    Point newpostition = new Point(TopComponent.GetX(), newy);
                    Scroll(newpostition);
                }
                // update and fall thru to test if all visible
                BBheight = BoundingBoxY1 - BoundingBoxY0;
                visheight = ViewportY1 - ViewportY0;
            }

            // length of normal slider path
            int SliderPathLength = ViewportY1 - TopSliderY0 - sliderPathBottomOffset;
            // True when the slider path is longer than the current slider, or when no slider
            // exists yet, so that one can be created.
            bool bFreewayWindowTooSmall = true;

            if (mSlider != null)
            {
                bFreewayWindowTooSmall = SliderPathLength > mSlider.Extents.Height;
            }

            // A slider is shown only when the tree is taller than the viewport and the path can
            // hold it.
            if ((BBheight > visheight) && (bFreewayWindowTooSmall != false))
            {// draw slider
                if (mSlider == null)
                {
                    mSlider = new BrowserSlider(this);
                    mSlider.SetPosition(Point.Empty);
                }
                int out_of_view = BBheight - visheight;
                // The slider length is in proportion to the share of the tree that is visible. For
                // example, a viewport of 240, a path of 200 and a tree of 480 give 100. The length
                // never drops below the slider gadget's own height.
                int sliderheight = (visheight * SliderPathLength) / BBheight;
                if (sliderheight < mSlider.Extents.Height)
                {
                    sliderheight = mSlider.Extents.Height;
                }
                int sliderdelta = SliderPathLength - sliderheight;
                // If the slider could travel one row height or less, it is dropped.
                if (sliderdelta <= msNodeYOffset)
                {// remove slider
                    FrameGadgets.Remove(mSlider);
                    mSlider = null;

                    // make sure we're not in an ugly place
                    if ((VisibleTopRow != 1) && (TopComponent != null))
                    {// force view to top
                        // Without a slider the user cannot scroll back, so the view is returned to
                        // the top row.
                        Point newpostition = new Point(TopComponent.GetX(), ViewportY0);
                        Scroll(newpostition);
                    }
                }
                else
                { // compute proper slider
                    // for all addition below include size of top end cap
                    int deltaslider = (sliderheight - mSlider.Extents.Height) / 2; // 1/2 dead space
                    // Half of the unused slider length is added at each end of the path. For
                    // example, a length of 100 with a 47-high gadget gives (100 - 47) / 2 = 26 at
                    // the top and the same at the bottom end cap.
                    TopSliderY = TopSliderY0 + deltaslider;
                    BottomSliderY0 = ViewportY1 - deltaslider - mSlider.Extents.Height - sliderPathBottomOffset; // position of bottom end cap

                    // 'clip' to viewport window without disturbing relative proportion
                    BottomSliderY1 = BottomSliderY0 + mSlider.Extents.Height;
                    // project is zero or negative while scrolled, and out_of_view is the hidden
                    // height. The ratio runs from 0 at the top to -1 at the bottom. For example,
                    // -120 / 240 = -0.5 over a travel of 100 moves the slider 50 down from
                    // TopSliderY.
                    int project = BoundingBoxY0 - ViewportY0;
                    float viewrelative = (float)project / (float)out_of_view;
                    float newsliderrelative = viewrelative * sliderdelta;
                    int newslider = (int)newsliderrelative;
                    int relativeTopSliderY = TopSliderY - newslider;

                    // Clamps the slider so it never passes the bottom end cap.
                    if (relativeTopSliderY >= BottomSliderY0)
                    {
                        relativeTopSliderY = BottomSliderY0;
                    }

                    Point sliderposition = new Point(SliderX0, relativeTopSliderY);
                    mSlider.SetPosition(sliderposition);
                }
            }
            else if (mSlider != null)
            {// fall thru from second test failure
                // The tree fits, or the path is too short, so an existing slider is removed.
                FrameGadgets.Remove(mSlider);
                mSlider = null;
            }
        }

        public void Scroll(Point newposition)
        {
            // Scrolling without a root node does nothing.
            if (TopComponent == null)
            {
                return;
            }
            // The distance is rounded toward zero to whole rows, so 50 becomes 48 and -50 becomes
            // -48. A request smaller than one row therefore does nothing.
            int dif = newposition.Y - TopComponent.BoundingBoxY0;
            int nodeMovementBasedOnViewport = dif / msNodeYOffset;
            dif = nodeMovementBasedOnViewport * msNodeYOffset;
            if (dif != 0)
            {
                // compute how many new rows are visible and recompute bounding box
                UpdateTreeBoundingBox(dif);

                // shift existing nodes by rows
                this.ShiftAndRedraw(dif);
            }
        }

        internal void CheckStoryBoardStatus()
        {
            bool storyboardVisible = false;
            bool modeChanged = false;
            // The storyboard lookup uses this tree's own document, although the guard checks the
            // application's active document.
            if (this.Application.ActiveDocument != null)
            {
                // Uses the first ViewManagerInteractor in the document's interactors; any others
                // are ignored.
                Interactors interactors = (this.Document as Autodesk.Catalyst.Components.Framework.Objects.Document).Interactors;
                ViewManagerInteractor viewManagerInteractor = null;
                foreach (Interactor interactor in interactors)
                {
                    if (interactor is ViewManagerInteractor)
                    {
                        viewManagerInteractor = interactor as ViewManagerInteractor;
                        break;
                    }
                }

                if (viewManagerInteractor != null)
                {
                    Storyboard storyboard = viewManagerInteractor.AcStoryboard;

                    if (storyboard != null)
                    {
                        storyboardVisible = storyboard.Visible;

                        // Only a change from the cached value counts, so repeated calls with the
                        // same visibility do nothing.
                        if (storyboardVisible != this.mIsStoryVisible)
                        {
                            modeChanged = true;
                            this.mIsStoryVisible = storyboardVisible;
                        }
                    }
                }

                if (modeChanged)
                {
                    // The bottom offset is adjusted first so that the control's resize lays out
                    // with the new offset. The show-motion command is then asked to refresh its UI
                    // state.
                    this.AdjustForStoryBoard();
                    this.BrowserControl.OnResize();
                    Command showMotionCommand = this.Application.CommandManager.Commands[Commands.CommandACShowMotion];
                    showMotionCommand.OnUpdateUI();
                }

            }
        }

        internal void AdjustForStoryBoard()
        {
            // Four cases, depending on storyboard visibility and whether FavoriteFolders is
            // showing. When FavoriteFolders is showing, this tree also reserves AssemblyTree's
            // bottom offset, and the folders panel is given the plain show-motion offset directly.
            if (this.mIsStoryVisible)
            {
                if (this.BrowserControl.FavoriteFolders.IsShowing())
                {
                    this.ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWITHShowMotion + AssemblyTree.msViewportBottomOffset;
                    //Because browserControl uses the same margin spacing as the favoriteFolders, we have to manually control this value;
                    this.BrowserControl.FavoriteFolders.ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWITHShowMotion;
                    //This value needs to reflect when no part panel is visible
                }
                else
                {
                    this.ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWITHShowMotion;
                }
            }
            else
            {
                if (this.BrowserControl.FavoriteFolders.IsShowing())
                {
                    this.ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion + AssemblyTree.msViewportBottomOffset;
                    //Because browserControl uses the same margin spacing as the favoriteFolders, we have to manually control this value;
                    this.BrowserControl.FavoriteFolders.ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion;
                    //This value needs to reflect when no part panel is visible
                }
                else
                {
                    this.ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion;
                }
            }
        }

        /// <summary>
        /// Scrolls the tree row by row while a drag is held near the top or bottom edge of the viewport.
        /// </summary>
        /// <param name="cursor">current cursor position</param>
        internal void ScrollWhileDrag(System.Drawing.Point cursor)
        {
            // Without a slider the tree fits, so there is nothing to scroll.
            if (this.BrowserSlider == null)
            {
                return;
            }

            int minY = this.ViewportY0;
            int maxY = this.ViewportY1;
            int delta = BrowserTree.msNodeYOffset;
            // Cleared first, so a cursor in the middle of the viewport, or outside it, stops any
            // loop that is running.
            this.mDeltaY = 0;

            if (cursor.Y < maxY && cursor.Y > minY)
            {
                // The cursor is within one row of the bottom edge. The negative step moves content
                // up, showing lower rows.
                if (cursor.Y > maxY - delta)
                {// bottom edge
                    this.mDeltaY = -1 * BrowserTree.msNodeYOffset;
                }
                else if (cursor.Y < minY + delta)
                {// top edge
                    // The cursor is within one row of the top edge. The positive step moves
                    // content down, showing upper rows.
                    this.mDeltaY = BrowserTree.msNodeYOffset;
                }
            }

            // A call made while the loop runs has already updated mDeltaY above. It returns here,
            // so the running loop picks up the new direction or stops.
            if (this.mbHeartThrobbing)
            {
                return;
            }
            this.mbHeartThrobbing = true;

            int scrolliter = 0;
            // The loop continues while a drag is in progress and there is more tree beyond the
            // viewport in the scroll direction: lower rows for a negative step, or a top row above
            // row 1 for a positive step.
            while ((this.BrowserControl.BrowserControlBehavior.DragInProgress) &&
                    ((this.mDeltaY < 0 && BoundingBoxY1 > ViewportY1) ||
                        (this.mDeltaY > 0 && (VisibleTopRow > 1)))
                   )
            {// continue scrolling and redraw
                // This order matches Scroll. The box is shifted first, so ShiftAndRedraw tests
                // rows against the new range; the slider and window are then updated.
                UpdateTreeBoundingBox(this.mDeltaY);
                ShiftAndRedraw(this.mDeltaY);
                UpdateFramesSlider();
                this.Window.Draw();
                // Pumps pending messages so that mouse moves and the end of the drag can reach
                // this method and the drag behaviour while the loop runs.
                Forms.Application.DoEvents();
                scrolliter++;
            }

            this.mbHeartThrobbing = false;
        }

        public void SetTopFramePosition(int x, int y)
        {
            Point position = new Point(x, y);
            // Requires Build to have created the top frame.
            mTopFrame.SetPosition(position);
        }

        public bool HitVisible(int Y)
        {
            // Both viewport edges count as visible.
            return !(Y < this.ViewportY0 ||
                Y > this.ViewportY1);
        }

        public bool HasSlider()
        {
            return mSlider != null;
        }

        public virtual void Build()
        {
            //insert nodes at top of tree
            mTopFrame = new BrowserTopFrame(this);
            Point position = new Point(msTopFrameX0, TopFrameY0);
            mTopFrame.SetPosition(position); // inserts in gadget list and on window

            // The bottom frame must exist before UpdateFramesSlider, which positions it.
            mBottomFrame = new BrowserBottomFrame(this);

            // establish tree as top component
            position = new Point(ViewportX0, ViewportY0);
            bool wasDisplayed = false;

            // ignore if no component assigned
            if (TopComponent != null)
            {
                // Nodes are laid out from the viewport's top-left corner, one row per node.
                TopComponent.RecursivelyAddToWindow(ref position, TopComponent, ref wasDisplayed);
            }
            UpdateTreeBoundingBox(0);

            UpdateFramesSlider();

            // The left frame is placed at the origin after the slider pass. UpdateFramesSlider
            // invalidates it only when it exists.
            mLeftFrame = new BrowserLeftFrame(this);
            position.X = 0;
            position.Y = 0;
            mLeftFrame.SetPosition(position);
        }

        public void TearDown()
        {
            // Passed by reference into the recursive removal.
            bool wasDisplayed = true;
            // ignore if no component assigned
            if (TopComponent != null)
            {
                TopComponent.RecursivelyRemoveFromWindow(this.TopComponent, ref wasDisplayed);
                // Clearing the root makes later Scroll, UpdateTreeBoundingBox and hit tests do
                // nothing.
                TopComponent = null;
            }

            if (mSlider != null)
            {
                this.FrameGadgets.Remove(mSlider);
                mSlider = null;
            }

            // Reads TopFrame without a null check, so TearDown requires that Build has run. The
            // frame's buttons are removed from the gadget list before the frame itself.
            if (this.TopFrame.CloseButton != null)
            {
                this.FrameGadgets.Remove(mTopFrame.CloseButton);
            }

            if (this.TopFrame.InfoButton != null)
            {
                this.FrameGadgets.Remove(mTopFrame.InfoButton);
            }

            if (this.TopFrame.ToggleFavFoldersButton != null)
            {
                this.FrameGadgets.Remove(mTopFrame.ToggleFavFoldersButton);
            }

            this.FrameGadgets.Remove(mTopFrame);
            mTopFrame = null;

            this.FrameGadgets.Remove(mBottomFrame);
            mBottomFrame = null;

            this.FrameGadgets.Remove(mSplitter);
            mSplitter = null;

            // Invalidates the remaining gadgets and this display so the next draw starts without
            // cached lists.
            ResetBrowserDisplayList();
        }

        private DisplayList DrawBrowserTree()
        {
            DisplayList gadgetDisplayList = null;

            // display list for browser tree nodes
            DisplayList browserTreeDisplayList = new DisplayList(this.Document.ActiveModelSheet.Scene);

            // While drawing is suspended, an empty list is returned, so nothing of the tree is
            // drawn.
            if (mbDrawSuspended)
            {
                return browserTreeDisplayList;
            }

            // get gadgets
            foreach (BrowserGadget gadget in this.FrameGadgets)
            {
                browserTreeDisplayList.Add(gadget.Draw());
            }

            // get gadget property and append to gadget display list
            ListSelectedNodes(this.Document);
            ListPreselectedNodes(this.Document);
            ListChildSelectedNodes(this.Document);
            ListActiveComponentInstanceNodes(this.Document);

            // The cache stays valid until ResetBrowserDisplayList clears it.
            if (mGadgetDisplayList == null)
            {
                gadgetDisplayList = new DisplayList(this.Document.ActiveModelSheet.Scene);

                foreach (BrowserGadget gadget in this.NodeGadgets)
                {
                    gadgetDisplayList.Add(gadget.Draw());
                }

                if (gadgetDisplayList != null)
                {
                    mGadgetDisplayList = gadgetDisplayList;
                }
            }
            else
            {
                gadgetDisplayList = mGadgetDisplayList;
            }

            browserTreeDisplayList.Add(gadgetDisplayList);
            // Info panes go last, so they are drawn over the nodes.
            browserTreeDisplayList.Add(this.PositionInfoPane(this.Document));

            return browserTreeDisplayList;
        }

        #region browserTree.DisplayList

        private DisplayList PositionInfoPane(ModelDocument modelDocument)
        {
            DisplayList template = new DisplayList(modelDocument.ActiveModelSheet.Scene);

            // One pane is shown: for the node under the mouse in this tree, or else in the
            // favourite folders. With no node under the mouse, a pane is shown for each
            // preselected node.
            if (this.ShowInfoPane)
            {
                BrowserNode positionNode = this.NodeWithMouse;
                if (positionNode == null)
                {
                    positionNode = this.FavoriteNodeWithMouse;
                }

                if (positionNode != null)
                {
                    template.Add(positionNode.BrowserInfoPane.Draw());
                }
                else
                {
                    foreach (BrowserNode node in PreselectedNodes)
                    {
                        template.Add(node.BrowserInfoPane.Draw());
                    }
                }
            }

            return template;
        }

        private void ListSelectedNodes(ModelDocument modelDocument)
        {
            // The previous list is kept only for comparison; a fresh list replaces the field.
            System.Collections.Generic.List<BrowserNode> lastSelectedNodes = new System.Collections.Generic.List<BrowserNode>();
            if (SelectedNodes != null)
            {
                lastSelectedNodes = SelectedNodes;
            }
            this.mSelectedNodes = new System.Collections.Generic.List<BrowserNode>();

            foreach (PathedObject pathedObject in (modelDocument).SelectionSet)
            {
                // Only nodes in visible rows are matched, so selected objects that are scrolled
                // out of view have no entry.
                System.Collections.Generic.List<BrowserNode> foundNodes = FindBrowserNodes(pathedObject);

                foreach (BrowserNode node in foundNodes)
                {
                    // The Contains check keeps a node found through several selected objects from
                    // being listed twice.
                    if (!SelectedNodes.Contains(node))
                    {
                        SelectedNodes.Add(node);

                        if (!lastSelectedNodes.Contains(node))
                        {
                            // A node that was not selected last time is a visible change.
                            this.ResetBrowserDisplayList();
                        }
                    }
                }
            }

            // The count check catches removals. For example, going from {A, B} to {A} adds no new
            // node, but 1 differs from 2, so the display list is reset.
            if (SelectedNodes.Count != lastSelectedNodes.Count)
            {
                this.ResetBrowserDisplayList();
            }
        }

        private void ListChildSelectedNodes(ModelDocument modelDocument)
        {
            // Returns as soon as the list holds anything, or when there are no visible nodes or
            // nothing is selected; in these cases the list is left as it is.
            if (this.ChildSelectedNodes.Count > 0)
            {
                return;
            }

            if (this.VisibleNodes.Count() < 1)
            {
                return;
            }

            if ((modelDocument).SelectionSet.Count < 1)
            {
                return;
            }

            System.Collections.Generic.List<BrowserNode> lastChildSelectedNodes = new System.Collections.Generic.List<BrowserNode>();
            if (ChildSelectedNodes != null)
            {
                lastChildSelectedNodes = ChildSelectedNodes;
            }
            this.mChildSelectedNodes = new System.Collections.Generic.List<BrowserNode>();

            // Fills the fresh list with the ancestors of visible descendants that reference the
            // selection.
            this.MarkBrowserNodesForIndirectSelection(modelDocument);

            // A difference in count is enough to reset; otherwise any node that was not listed
            // last time resets.
            if (ChildSelectedNodes.Count != lastChildSelectedNodes.Count)
            {
                this.ResetBrowserDisplayList();
                return;
            }

            foreach (BrowserNode node in ChildSelectedNodes)
            {
                if (!lastChildSelectedNodes.Contains(node))
                {
                    this.ResetBrowserDisplayList();
                    break;
                }
            }
        }

        /// <summary>
        /// Lists the visible nodes of the highlight set that are neither selected nor under the mouse.
        /// </summary>
        /// <param name="modelDocument"></param>
        private void ListPreselectedNodes(ModelDocument modelDocument)
        {
            // The previous list is kept only to detect changes.
            System.Collections.Generic.List<BrowserNode> lastPreselectedNodes = new System.Collections.Generic.List<BrowserNode>();

            if (this.mPreselectedNodes != null)
            {
                lastPreselectedNodes = this.PreselectedNodes;
            }

            this.PreselectedNodes = new System.Collections.Generic.List<BrowserNode>();

            // find 'preselected' browser nodes and attach their display templates
            if (this.NodeWithMouse == null)
            {
                System.Collections.Generic.List<BrowserNode> foundNodes = null;

                foreach (PathedObject pathedObject in (modelDocument).HighlightSet)
                {
                    foundNodes = FindBrowserNodes(pathedObject);

                    foreach (BrowserNode node in foundNodes)
                    {
                        // Nodes under the mouse or already selected are skipped, so the
                        // preselected list and the selected list never overlap.
                        if ((!node.HasMouseInside) && (!(this.SelectedNodes.Contains(node))))
                        {
                            this.PreselectedNodes.Add(node);

                            if (!(lastPreselectedNodes.Contains(node)))
                            {
                                this.ResetBrowserDisplayList();
                            }
                        }
                    }
                }
            }

            if (PreselectedNodes.Count != lastPreselectedNodes.Count)
            {
                this.ResetBrowserDisplayList();
            }
        }

        private void ListActiveComponentInstanceNodes(ModelDocument modelDocument)
        {
            System.Collections.Generic.List<BrowserNode> lastActiveNodes = new System.Collections.Generic.List<BrowserNode>();

            if (this.ActiveNodes != null)
            {
                lastActiveNodes = this.ActiveNodes;
            }

            // If there is no active occurrence path, the list stays empty and this method returns
            // without a reset.
            this.mActiveNodes = new System.Collections.Generic.List<BrowserNode>();
            PathedObject activePath = (modelDocument as IFreeway3DCreationContext).FreewayActiveOccurrencePath();
            if (activePath == null)
            {
                return;
            }
            // Drops the last entry of the path before matching. Pop acts on the returned path
            // object itself.
            activePath.Pop();

            // find browser nodes corresponding to the active component instance path
            System.Collections.Generic.List<BrowserNode> foundNodes = FindBrowserNodes(activePath);

            foreach (BrowserNode node in foundNodes)
            {
                // Skips duplicates when several rows match the same path.
                if (!this.ActiveNodes.Contains(node))
                {
                    this.ActiveNodes.Add(node);

                    if (!lastActiveNodes.Contains(node))
                    {
                        this.ResetBrowserDisplayList();
                    }
                }
            }

            // The count check catches nodes that are no longer active.
            if (ActiveNodes.Count != lastActiveNodes.Count)
            {
                this.ResetBrowserDisplayList();
            }
        }

        private System.Collections.Generic.List<BrowserNode> FindBrowserNodes(PathedObject targetPO)
        {
            System.Collections.Generic.List<BrowserNode> foundNodes = new System.Collections.Generic.List<BrowserNode>();

            // A null target yields an empty list. Otherwise, rows from the top visible row to the
            // bottom visible row are scanned in order.
            if (targetPO != null)
            {
                for (int NodeIndex = this.VisibleTopRow; NodeIndex <= this.VisibleBottomRow; ++NodeIndex)
                {

                    BrowserNode browserNode = this.VisibleNodes.Obtain(NodeIndex);

                    if (browserNode != null && browserNode.IsObjectReferenced(targetPO))
                    {
                        foundNodes.Add(browserNode);
                    }
                }
            }

            return foundNodes;
        }

        private void MarkBrowserNodesForIndirectSelection(ModelDocument modelDocument)
        {
            if (modelDocument != null)
            {
                // For each visible row, every descendant is collected. The first descendant that
                // references any selected object marks its ancestors, and the search moves to the
                // next row.
                for (int NodeIndex = this.VisibleTopRow; NodeIndex <= this.VisibleBottomRow; ++NodeIndex)
                {
                    System.Collections.Generic.List<BrowserNode> nodeList = new System.Collections.Generic.List<BrowserNode>();
                    BrowserNode browserNode = this.VisibleNodes.Obtain(NodeIndex);

                    // Descendants are listed by VisitChildren: all of a node's children first,
                    // then each child's subtree in turn.
                    this.VisitChildren(browserNode, nodeList);
                    bool isDone = false;
                    foreach (BrowserNode node in nodeList)
                    {
                        foreach (PathedObject pathedObject in (modelDocument).SelectionSet)
                        {
                            if (pathedObject != null)
                            {
                                if (node != null && node.IsObjectReferenced(pathedObject))
                                {
                                    this.MarkIndirectSelectionUptoNode(node);
                                    isDone = true;
                                    break;
                                }
                            }
                        }

                        if (isDone)
                        {
                            break;
                        }
                    }
                }
            }
        }

        private void VisitChildren(BrowserNode parentNode, System.Collections.Generic.List<BrowserNode> nodeList)
        {
            // A null row entry contributes no descendants.
            if (parentNode == null)
            {
                return;
            }

            if (nodeList == null)
            {
                nodeList = new System.Collections.Generic.List<BrowserNode>();
            }

            // Appends the children before recursing, so a parent's children are listed before any
            // deeper descendants of the first child.
            if (parentNode.Children != null && parentNode.Children.Count() > 0)
            {
                nodeList.AddRange(parentNode.Children);

                foreach (BrowserNode childNode in parentNode.Children)
                {
                    this.VisitChildren(childNode, nodeList);
                }
            }
        }

        private void MarkIndirectSelectionUptoNode(BrowserNode node)
        {
            if (node != null)
            {
                // Marks the parent, grandparent and so on up to the root, but not the matching
                // node itself. No Contains check is made, so an ancestor reached from several rows
                // is added more than once.
                for (BrowserNode parentNode = node.Parent; parentNode != null; parentNode = parentNode.Parent)
                {
                    this.ChildSelectedNodes.Add(parentNode);
                }
            }
        }

        #endregion

        public BrowserNode NodeWithMouse
        {
            get
            {
                // Scans the visible rows from top to bottom and returns the first node reporting
                // the mouse inside. It returns null when none does.
                for (int NodeIndex = VisibleTopRow; NodeIndex <= VisibleBottomRow; ++NodeIndex)
                {
                    BrowserNode browserNode = VisibleNodes.Obtain(NodeIndex);

                    if (browserNode != null && browserNode.HasMouseInside)
                    {
                        return browserNode;
                    }
                }
                return null;
            }
        }

        public BrowserNode FavoriteNodeWithMouse
        {
            get
            {
                // The same scan over the favourite folders' visible rows, using that panel's own
                // row range.
                for (int NodeIndex = this.BrowserControl.FavoriteFolders.VisibleTopRow; NodeIndex <= this.BrowserControl.FavoriteFolders.VisibleBottomRow; ++NodeIndex)
                {
                    BrowserNode browserNode = this.BrowserControl.FavoriteFolders.VisibleNodes.Obtain(NodeIndex);

                    if (browserNode != null && browserNode.HasMouseInside)
                    {
                        return browserNode;
                    }
                }
                return null;
            }
        }

        public void ToggleFeatureNodeVisibility()
        {
            this.ShowFeatureNodes = !this.ShowFeatureNodes;
        }

        public void RemoveBrowserNodesOf(object freewayObject)
        {
            // Every occurrence under the root is collected before any removal, so the search walks
            // a tree that has not been changed. Requires a root node, and a parent for each node
            // found.
            Set<BrowserNode> foundSet = new Set<BrowserNode>();
            TopComponent.FindAllTheObjectOccurrences(freewayObject, foundSet);

            foreach (BrowserNode node in foundSet)
            {
                node.Parent.RemoveChild(node);
            }
        }

        public BrowserNode FindFirstNodeWith(object freewayObject)
        {
            // Only visible rows are searched. The match compares the wrapped object by reference,
            // through each node's pathed model object.
            for (int NodeIndex = VisibleTopRow; NodeIndex <= VisibleBottomRow; ++NodeIndex)
            {
                BrowserNode browserNode = VisibleNodes.Obtain(NodeIndex);
                if (browserNode != null &&
                    (browserNode.ModelObject as PathedObject).Object == freewayObject)
                {
                    return browserNode;
                }
            }
            return null;
        }

        public void ResetBrowserDisplayList()
        {
            // Clearing the cache makes the next DrawBrowserTree redraw every node gadget.
            mGadgetDisplayList = null;

            foreach (BrowserGadget gadget in FrameGadgets)
            {
                gadget.Invalidate();
            }

            // reset node gadgets
            foreach (BrowserGadget nodeGadget in NodeGadgets)
            {
                nodeGadget.Invalidate();
            }

            // reset Info Panes
            foreach (BrowserInfoPane infoPane in BrowserInfoPaneList)
            {
                infoPane.Invalidate();
            }
            // Finally this display itself is invalidated, so a redraw is requested.
            this.Invalidate();
        }

        public bool IsNodeVisible(BrowserNode node)
        {
            bool isVisible = false;
            // A node counts only if it is in VisibleNodes and also lies in the current row range,
            // so nodes that are scrolled off return false.
            if (node != null && VisibleNodes.Contains(node))
            {
                for (int NodeIndex = this.VisibleTopRow; NodeIndex <= this.VisibleBottomRow; ++NodeIndex)
                {

                    BrowserNode browserNode = this.VisibleNodes.Obtain(NodeIndex);
                    if (browserNode != null && browserNode == node)
                    {
                        isVisible = true;
                        break;
                    }
                }
            }
            return isVisible;
        }

        #region IHeadsUpDisplay

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext mhudContext = context as ModelHeadsUpDisplayDrawContext;
            // The heads-up path is used only when the stereo renderer was chosen, the context is a
            // model heads-up context, and the tree is showing.
            if ((this.mbDrawForHUD) && (mhudContext != null) && (this.IsShowing() == true))
            {
                DisplayList displayList = this.DrawBrowserTree();
                // append drag display list when in drag and drop mode
                if (mDragDisplayList != null)
                {
                    displayList.Add(this.mDragDisplayList);
                }

                mhudContext.Draw(displayList);
            }
        }

        public void OnDrawOverlay()
        {
            ModelDocument doc = this.Document;
            // The overlay path is used when the stereo renderer was not chosen. The drag list is
            // rendered as a second overlay after the tree.
            if (!this.mbDrawForHUD && doc != null && this.IsShowing() == true)
            {
                doc.DefaultModelWindow.Renderer.RenderBrowserOverlay(this.DrawBrowserTree());

                // append drag display list when in drag and drop mode
                if (mDragDisplayList != null)
                {
                    doc.DefaultModelWindow.Renderer.RenderBrowserOverlay(mDragDisplayList);
                }
            }
        }

        /// <summary>
        /// Exact pixel location and extents of this HUD tree.
        /// </summary>
        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                // The width runs from the top frame's left edge to the tree's right edge, but is
                // never less than the top frame's own width.
                int width = BoundingBoxX1 - mTopFrame.Extents.Left;
                if (width < mTopFrame.Extents.Width)
                {
                    width = mTopFrame.Extents.Width;
                }

                // The height runs from the top of the top frame to the bottom of the bottom frame,
                // plus the splitter's height when a splitter exists.
                int height = (mBottomFrame.Extents.Bottom - mTopFrame.Extents.Top) + (mSplitter != null ? mSplitter.Extents.Height : 0);

                if (mSlider != null)
                {
                    // With a slider, the bounds start at the slider's left edge and gain half the
                    // slider's width. This matches SliderX0, which centres the slider on the
                    // frame's left edge.
                    return new Rectangle(mSlider.Extents.Left, mTopFrame.Extents.Top, width + mSlider.Extents.Width / 2, height);
                }
                else
                {
                    return new Rectangle(mTopFrame.Extents.Left, mTopFrame.Extents.Top, width, height);
                }
            }
        }

        /// <summary>
        /// Determines if a given screen position occupies this HUD item.
        /// </summary>
        public override bool Occupies(Point screenPosition, ref Point localPosition)
        {
            // A hidden tree occupies no screen position.
            return (this.IsShowing() && base.Occupies(screenPosition, ref localPosition));
        }

        public override HeadsUpDisplayItem GetHitItem(Point p)
        {
            Rectangle boundsOfBrowser = this.Bounds;

            // Shifts the point by the bounds' top-left corner so that it can be compared with the
            // bounds and with gadget extents.
            p.Offset(boundsOfBrowser.Left, boundsOfBrowser.Top);

            if (p.X > boundsOfBrowser.Right || p.X < boundsOfBrowser.Left) return null;

            if (p.Y > boundsOfBrowser.Bottom || p.Y < boundsOfBrowser.Top) return null;

            // test for frame
            foreach (BrowserGadget gadget in FrameGadgets)
            {
                if (gadget.GadgetHitTest(p))
                {
                    return mRegion;
                }
            }

            // Check slider and vent, if applicable, and test for node gadget
            BrowserGadget gadgetHit = null;

            if (TopComponent != null)
            {
                // determine row
                int row = (p.Y - TopComponent.GetY()) / msNodeYOffset + 1;

                // get browser node at this row
                BrowserNode NodeAtRow = null;
                if (VisibleNodes.Contains(row))
                {
                    NodeAtRow = VisibleNodes.Obtain(row);
                    gadgetHit = NodeAtRow.GadgetHitTest(ref p);
                }
            }

            if (gadgetHit != null)
            {
                return mRegion;
            }

            return null;
        }

        public bool IsUserVisible()
        {
            bool visible = false;
            // Returns false when the application's view settings are not ViewSettings; otherwise
            // it follows the ShowBrowser flag.
            ViewSettings viewSettings = ((IFreewayApplication)this.Application).FreewayViewSettings as ViewSettings;
            if (viewSettings != null)
            {
                visible = viewSettings.ShowBrowser;
            }
            return visible;
        }

        /// <summary>
        /// Makes this heads up display visible. Implementations of this method are
        /// responsible for adding this heads up display to the associated window's
        /// set of heads up displays.
        /// </summary>
        public override void Show()
        {
            // Does nothing when the tree is already showing or the user has hidden the browser.
            if (this.IsShowing() || !IsUserVisible())
            {
                return;
            }
            // When transparency is disabled, IsTransparent = false saves the current opacity and
            // forces full opacity.
            this.IsTransparent = !this.Application.ServiceManager.ApplicationService.DisableTransparency();
            // Adds the tree to the window's displays, starts the fade behaviour and clears cached
            // lists. The showing flag is set before the document redraws.
            mWindow.HeadsUpDisplays.Add(this);
            mBrowserFadeBehavior.Begin();
            ResetBrowserDisplayList();
            mbIsShowing = true;
            Document.Draw();
        }

        /// <summary>
        /// Hides this heads up display. Implementations of this method are
        /// responsible for removing this heads up display from the associated
        /// window's heads up display set.
        /// </summary>
        public override void Hide()
        {
            if (!this.IsShowing())
            {
                return;
            }
            // The reverse of Show: cached lists are cleared, the tree leaves the window's
            // displays, the flag is cleared and the fade behaviour ends, then the document is
            // redrawn.
            this.ResetBrowserDisplayList();
            Window.HeadsUpDisplays.Remove(this);
            mbIsShowing = false;
            mBrowserFadeBehavior.End();
            Document.Draw();
        }

        /// <summary>
        /// Returns true if the HUD is showing, false if it is hidden.
        /// </summary>
        public override bool IsShowing()
        {
            return mbIsShowing;
        }

        /// <summary>
        /// Opacity of the browser tree.
        /// </summary>
        public override float Opacity
        {
            get
            {
                return base.Opacity;
            }
            set
            {
                // Assigning the current value does nothing. Otherwise, cached display lists are
                // cleared so that they are rebuilt with the new opacity.
                if (base.Opacity != value)
                {
                    this.ResetBrowserDisplayList();
                    base.Opacity = value;
                }
            }
        }

        public bool IsTransparent
        {
            get
            {
                // Transparent means an opacity below 1.
                if (base.Opacity < 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // true restores the saved opacity; false saves the current opacity and sets full
                // opacity. Both go through the Opacity setter, so cached lists are reset on a
                // change.
                if (value)
                {
                    this.Opacity = this.mCachedOpacity;
                }
                else
                {
                    this.mCachedOpacity = this.Opacity;
                    this.Opacity = 1;
                }
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Suppresses finalisation after freeing the frames.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposes the top, left and bottom frames when they exist and clears their fields.
            // The disposing flag is not read.
            if (mTopFrame != null)
            {
                mTopFrame.Dispose();
                mTopFrame = null;
            }

            if (mLeftFrame != null)
            {
                mLeftFrame.Dispose();
                mLeftFrame = null;
            }

            if (mBottomFrame != null)
            {
                mBottomFrame.Dispose();
                mBottomFrame = null;
            }
        }
        #endregion

        private void FireBoundingBoxUpdated(object sender, System.EventArgs args)
        {
            // Raised only when there are subscribers. The sender is passed through from
            // UpdateTreeBoundingBox, which passes this tree.
            if (this.OnBrowserBoundingBoxUpdated != null)
            {
                this.OnBrowserBoundingBoxUpdated(sender, args);
            }
        }

        /// <summary>
        /// Raised after each bounding box update in UpdateTreeBoundingBox, which includes every
        /// step of drag scrolling.
        /// </summary>
        public event System.EventHandler OnBrowserBoundingBoxUpdated;
        #endregion
    }
}
