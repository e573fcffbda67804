#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;

using FSO = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using IFreewayBrowserObject = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using FwProps = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

#endregion Using Directives

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //Is an implementation of an assembly tree on the model's RHS.
    public class AssemblyTree : BrowserTree
    {
        internal static readonly int msViewportBottomOffset = 62;

        #region Constructors/Destructors

        public AssemblyTree(Application application, ModelDocument document, BrowserControl bc)
            : base(application, document, bc)
        {
            // The minimum bottom space equals the favorites offset without motion plus the fixed
            // viewport bottom offset of 62.
            ViewportMinBottomOffset = FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion + msViewportBottomOffset;
            BrowserControl.BrowserControlBehavior = new BrowserBehavior(this, bc);
        }
        #endregion

        #region Methods

        public override void UpdateFramesSlider()
        {
            //This method reformats the frame holds FavoriteFolders and BrowserTree.
            //In the ACT UI the FavoriteFolders should be above the tree on the RHS. 
            base.UpdateFramesSlider();

            //Set splitter
            if (Splitter == null)
                Splitter = new BrowserSplitter(this);

            // Centres the splitter horizontally in the top frame and places it on the bottom
            // frame's lower edge; e.g. frame width 200 and splitter width 40 give x0 =
            // msTopFrameX0 + 80.
            int x0 = msTopFrameX0 + (TopFrame.Extents.Width - Splitter.Extents.Width) / 2;
            int y0 = BottomFrame.Extents.Bottom;
            Point newLoc = new Point(x0, y0);
            Splitter.SetPosition(newLoc);

            //adjust 
            BrowserControl.FavoriteFolders.TopFrameY0 = Splitter.Extents.Bottom + msFavoriteFoldersOffset;

        }

        //Override 
        public override void Build()
        {
            // A truncated ribbon overlaps the window, so the tree starts below its tab row.
            Boolean isTruncated = Application.ControlManager.Ribbon.IsTruncated;
            if (isTruncated)
            {
                //Include the height of the ribbon's tabs in the height to the TopFrame.
                int ribbonTabHeight = (int)(Application.ControlManager.Ribbon.ActiveTabHeight);
                TopFrameY0 = ribbonTabHeight + msTopFrameYoffset;
            }
            else
            {
                TopFrameY0 = msTopFrameYoffset; //default
            }

            // The splitter must exist before base.Build, which can lay out frames that depend on
            // it.
            Splitter = new BrowserSplitter(this);
            base.Build();
        }

        public override void Show()
        {
            // Guards stop Begin from adding the selection handler a second time.
            if (IsShowing())
            {
                return;
            }

            if (!IsUserVisible())
            {
                return;
            }

            //Handle the appearance of the ribbon.
            AdjustForRibbon();
            
            //Add event handlers for selection events.
            BrowserControl.BrowserControlBehavior.Begin();
            base.Show();
        }

        public override void Hide() 
        {
            // Skipping End when hidden keeps Begin and End calls balanced.
            if (!IsShowing())
            {
                return;
            }

            //Remove event handlers for selection events.
            BrowserControl.BrowserControlBehavior.End();
            base.Hide();
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            CheckStoryBoardStatus();
            base.Draw(context);
        }

        #endregion
        #region private method(s)

        /// <summary>
        /// Scales the bottom blank space by the window height ratio, then clamps it to between zero
        /// and the available headroom; e.g. offset 30 and height 600 to 800 gives 40. oldWinHeight
        /// must be non-zero.
        /// </summary>
        internal void RebalanceVariableBottomOffset( int oldWinHeight, int newWinHeight)
        {
            // Retain existing blank space at bottom of browser,
            // unless we would exceed the maximum headroom necessary
            // to show Settings tab controls.
            int newVar = ViewportVariableBottomOffset * newWinHeight / oldWinHeight;

            int headroomAvailable = mWindow.Size.Height - ViewportMinBottomOffset - ViewportY0 - BrowserTree.msNodeYOffset;

            if (newVar > headroomAvailable)
            {
                newVar = headroomAvailable;
            }

            // Don't allow negative blank spaces, because that would cause
            // the viewport to be clipped.
            if (newVar < 0)
                newVar = 0;

            ViewportVariableBottomOffset = newVar; 
        }

        internal void AdjustForRibbon()
        {
            FormWindowState winState = Window.MDIChild.WindowState;
            Boolean isMax = (winState == FormWindowState.Maximized);
            int ribbonTabHeight = (int)(Application.ControlManager.Ribbon.ActiveTabHeight);
            Boolean isTruncated = Application.ControlManager.Ribbon.IsTruncated;

            // The ribbon offset applies only when the ribbon is truncated and the child window is
            // maximised; every other case returns to the default top position.
            if ((!isTruncated) || (!isMax))
            {
                //Remove any offset to the browser tree that is associated with an "overlapping" truncated ribbon menubar.
                if (TopFrameY0 != msTopFrameYoffset)
                {
                    // Both branches shift by the difference between the new and old top, then
                    // refresh the tree bounds, redraw and re-place the splitter and favorites in
                    // that order.
                    int oldFrameY = TopFrameY0;
                    TopFrameY0 = msTopFrameYoffset;
                    SetTopFramePosition(msTopFrameX0, TopFrameY0);
                    int deltY = TopFrameY0 - oldFrameY;
                    this.UpdateTreeBoundingBox(deltY);
                    this.ShiftAndRedraw(deltY);
                    this.UpdateFramesSlider();
                }   
            }
            else if ((isTruncated) && (isMax))
            {
                // Nothing is moved when the top is already at the ribbon-adjusted position, so
                // calling this repeatedly shifts the tree only once.
                if (TopFrameY0 != (ribbonTabHeight + msTopFrameYoffset))
                {
                    //Adjust the offset to the browser tree to account for the "overlapping" truncated ribbon menubar.
                    int oldFrameY = TopFrameY0;
                    TopFrameY0 = ribbonTabHeight + msTopFrameYoffset;
                    SetTopFramePosition(msTopFrameX0, TopFrameY0);
                    int deltY = TopFrameY0 - oldFrameY;
                    this.UpdateTreeBoundingBox(deltY);
                    this.ShiftAndRedraw(deltY);                
                    this.UpdateFramesSlider();
                }
            }
        }
        #endregion
    }
}
