/*
 * Draws a small heads-up panel of numbered square cells, one per preview cell and three per row.
 * Setting Grid's cell count builds a Cell for each index, Invalidate lays them out, and the
 * combined display list is cached until the next Invalidate. Each Cell draws its label and a
 * tinted frame coloured by its status and active state, and forwards clicks and hovers as gadget
 * events. Grid turns these events into calls to the interactor's OnGridItemSelected and
 * OnGridItemHilighted with the cell's index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// One grid cell. Its id is the preview cell position, and its label is that id plus one.
    /// </summary>
    internal class Cell : HeadsUpDisplayItem
    {
        internal enum State
        {
            SelectedForCut,
            SelectedForJoin,
            None
        }

        /// <summary>
        /// Screen rectangle set by Grid.Invalidate, used both for drawing and for hit testing.
        /// </summary>
        protected Rectangle mExtents;
        private State mState = State.None;
        private int mId = -1;

        private string mDisplayText;
        /// <summary>
        /// Text node reused on every draw; only its message and position change.
        /// </summary>
        private Text mTextNode;

        /// <summary>
        /// Raised for clicks, hovers and highlight changes; Grid subscribes to it as each cell is
        /// made.
        /// </summary>
        public event GadgetEventHandler GadgetEvent;

        public Cell(HeadsUpDisplay hud, int id, string displaytext)
            : base(hud)
        {
            mId = id;
            this.UniqueIdentifier = id.ToString();
            mDisplayText = displaytext;

            // The label is 14-point, black and anchored at its top-left, and GetDisplayList
            // centres it through its position.
            mTextNode = new Text(GlobalStorageProvider.Instance, displaytext);
            mTextNode.FontSize = 14;
            mTextNode.Typeface = "Segoe UI";
            mTextNode.Color = Color.Black;
            mTextNode.Alignment = Text.TextAlignment.Left;
            mTextNode.VerticalAlignment = Text.VerticalTextAlignment.Top;
            mTextNode.Bold = false;
            mTextNode.Message = mDisplayText;
        }

        public Rectangle Extents
        {
            get
            {
                return mExtents;
            }
            set
            {
                mExtents = value;
            }
        }

        public State Status
        {
            get
            {
                return mState;
            }
            set
            {
                mState = value;
            }
        }

        /// <summary>
        /// Builds the cell's display list: the label centred in the extents shrunk by one pixel on
        /// each side, then a framed box tinted by state. Example: 25 by 25 extents shrink to 23 by
        /// 23, and an 8 by 14 label is placed 7 across and 4 down.
        /// </summary>
        public DisplayList GetDisplayList()
        {
            FreewayDocument doc = HeadsUpDisplay.Document as FreewayDocument;
            DisplayList list = new DisplayList(doc.ActiveModelSheet.Scene);
            Size size = doc.DefaultModelWindow.Renderer.ComputeSize(mTextNode).Size;
            Rectangle r = mExtents;

            r.Inflate(-1, -1);

            int heightsection = (r.Height - size.Height) / 2;
            int widthsection = (r.Width - size.Width) / 2;

            mTextNode.Message = mDisplayText;
            mTextNode.Position = new Point3d(r.Left + widthsection, r.Top + heightsection, 0.0);

            DisplayListItem item = new DisplayListItem(mTextNode);
            item.Attributes = Shapes.BrowserDisplayAttributes();
            list.Add(item);

            // Colours are light when this cell is the display's active item and dark otherwise:
            // cyan for no status, blue for join, and pink or orange-red for cut.
            Color c = (HeadsUpDisplay.ActiveItem == this) ? Color.Cyan : Color.DarkCyan;

            if (Status == State.SelectedForJoin)
            {
                c = (HeadsUpDisplay.ActiveItem == this) ? Color.LightSteelBlue : Color.DarkBlue;
            }
            else if (Status == State.SelectedForCut)
            {
                c = (HeadsUpDisplay.ActiveItem == this) ? Color.LightPink : Color.OrangeRed;
            }

            // An alpha of 70 out of 255 makes the tint translucent.
            c = Color.FromArgb(70, c);
            Triangles tris = Autodesk.Catalyst.Freeway.Components.Browser.Shapes.NodeFrameBox(r, c, Color.Black, Color.White);
            DisplayListItem tint = new DisplayListItem(tris);
            tint.Attributes = Shapes.BrowserDisplayAttributes();
            list.Add(tint);

            return list;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            // Only model heads-up contexts are drawn; other contexts are ignored.
            if (modelContext == null)
                return;

            DisplayList list = GetDisplayList();
            modelContext.Draw(list);
        }

        /// <summary>
        /// Hover tracking starts here and stops in OnHighlightEnd, so this cell listens for hovers
        /// only while it is highlighted.
        /// </summary>
        public override void OnHighlightBegin(PathedObject pathToObject)
        {
            base.OnHighlightBegin(pathToObject);

            MouseEvents events = HeadsUpDisplay.Application.EventManager.MouseEvents;
            events.OnMouseEventHoverBegin += new MouseEventContextHandler(OnMouseEventHoverBegin);

            GadgetEventArgs eventArgs = new GadgetEventArgs();
            eventArgs.EventType = GadgetEventArgs.GadgetEventType.HighlightBegin;
            eventArgs.GadgetIdentifier = mId;
            FireGadgetEvent(eventArgs);
        }

        public override void OnMouseEventClick(MouseEventContext context)
        {
            GadgetEventArgs eventArgs = new GadgetEventArgs();
            eventArgs.EventType = GadgetEventArgs.GadgetEventType.Clicked;
            eventArgs.GadgetIdentifier = mId;
            FireGadgetEvent(eventArgs);

            // A subscriber that sets ReturnParam marks the click as handled, and Grid does so for
            // every click.
            context.Handled = eventArgs.ReturnParam;
        }

        public override void OnHighlightEnd(PathedObject pathToObject)
        {
            base.OnHighlightEnd(pathToObject);

            MouseEvents events = HeadsUpDisplay.Application.EventManager.MouseEvents;
            // Removing a new delegate for the same method and target detaches the one added in
            // OnHighlightBegin.
            events.OnMouseEventHoverBegin -= new MouseEventContextHandler(OnMouseEventHoverBegin);

            GadgetEventArgs eventArgs = new GadgetEventArgs();
            eventArgs.EventType = GadgetEventArgs.GadgetEventType.HighlightEnd;
            eventArgs.GadgetIdentifier = mId;
            FireGadgetEvent(eventArgs);
        }

        private void OnMouseEventHoverBegin(MouseEventContext context)
        {
            GadgetEventArgs eventArgs = new GadgetEventArgs();
            eventArgs.EventType = GadgetEventArgs.GadgetEventType.MouseHoverBegin;
            eventArgs.GadgetIdentifier = mId;
            FireGadgetEvent(eventArgs);
            context.Handled = eventArgs.ReturnParam;
        }

        // Notify any subscribers that we are clicked or expanded or closed etc...
        protected void FireGadgetEvent(GadgetEventArgs arg)
        {
            // Nothing is raised when there are no subscribers.
            if (GadgetEvent != null)
                GadgetEvent(arg);
        }

        public delegate void GadgetEventHandler(GadgetEventArgs context);

        /// <summary>
        /// Event data for subscribers. ReturnParam is how a subscriber reports back that it handled
        /// the event.
        /// </summary>
        public class GadgetEventArgs : EventArgs
        {
            public enum GadgetEventType
            {
                Clicked, MouseHoverBegin, MouseHoverEnd, HighlightBegin, HighlightEnd, QueryActiveState
            }

            public GadgetEventType EventType;
            public int GadgetIdentifier = -1;
            public bool ReturnParam = false;

            public GadgetEventArgs()
            {
            }
        }
    }

    /// <summary>
    /// Heads-up grid that shows and hides through its own flag; Draw does nothing while it is
    /// hidden.
    /// </summary>
    internal class Grid : HeadsUpDisplay
    {
        /// <summary>
        /// Each cell is 25 by 25 pixels, so the grid is 75 pixels wide.
        /// </summary>
        private const int GRID_CELL_WIDTH = 25;
        private const int GRID_CELL_HEIGHT = 25;

        /// <summary>
        /// Cached display list; null means it is rebuilt on the next draw.
        /// </summary>
        private DisplayList mDisplayList = null;

        private SculptCmdInteractor mInteractor = null;
        private List<Cell> mCells = new List<Cell>();

        private int mNumCells = 0;
        private Point mPosition = new Point();
        private bool mbShowing = false;

        public Grid(SculptCmdInteractor interactor, string id)
            : base(interactor.Application)
        {
            mInteractor = interactor;
            this.UniqueIdentifier = id;
        }

        /// <summary>
        /// The incoming point is shifted by the grid's top-left before testing, because cell
        /// extents are laid out from the grid bounds. The first cell containing it is returned, or
        /// null if none does.
        /// </summary>
        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            Point pt = point;
            pt.Offset(Bounds.Location);
            foreach (Cell cell in mCells)
            {
                if (cell.Extents.Contains(pt))
                    return cell;
            }

            return null;
        }

        /// <summary>
        /// Top-left corner read only when NumCells is set; changing it alone does not move existing
        /// cells.
        /// </summary>
        public Point Position
        {
            get
            {
                return mPosition;
            }
            set
            {
                mPosition = value;
            }
        }

        public void ClearCellsStatus()
        {
            foreach (Cell c in mCells)
            {
                c.Status = Cell.State.None;
            }
        }

        /// <summary>
        /// Cells are matched by the identifier string made from their index when they were created.
        /// </summary>
        public void SetCellsStatus(int id, Cell.State state)
        {
            foreach (Cell c in mCells)
            {
                if (c.UniqueIdentifier == id.ToString())
                {
                    c.Status = state;
                    break;
                }
            }
        }

        /// <summary>
        /// Setting the count discards all cells, makes new ones with no status, resizes the bounds
        /// and lays the cells out again.
        /// </summary>
        public int NumCells
        {
            get
            {
                return mNumCells;
            }
            set
            {
                mNumCells = value;
                mCells.Clear();

                // Rows needed: the count divided by three, at least one, plus one for a partial
                // row. Example: 7 cells give 2 + 1 = 3 rows, 6 give 2, and 0 still give one row.
                int frames = Math.Max((mNumCells / 3), 1);

                if ((mNumCells - (frames * 3)) > 0)
                {
                    ++frames;
                }

                Bounds = new Rectangle(mPosition, new Size(GRID_CELL_WIDTH * 3, frames * GRID_CELL_HEIGHT));

                for (int i = 0; i < NumCells; ++i)
                {
                    // Index
                    // 0 1 2
                    // 3 4 5
                    // 6 7 8
                    Cell cell = new Cell(this, i, (i + 1).ToString());
                    mCells.Add(cell);

                    // Each new cell reports its gadget events to this grid.
                    cell.GadgetEvent += new Cell.GadgetEventHandler(Cell_GadgetEvent);
                }

                Invalidate();
            }
        }

        /// <summary>
        /// A click selects the cell's preview body and a hover highlights it, and both are reported
        /// back as handled. Other event types are ignored.
        /// </summary>
        private void Cell_GadgetEvent(Cell.GadgetEventArgs context)
        {
            switch (context.EventType)
            {
                case Cell.GadgetEventArgs.GadgetEventType.Clicked:
                    mInteractor.OnGridItemSelected(context.GadgetIdentifier);
                    context.ReturnParam = true;
                    break;
                case Cell.GadgetEventArgs.GadgetEventType.MouseHoverBegin:
                    mInteractor.OnGridItemHilighted(context.GadgetIdentifier);
                    context.ReturnParam = true;
                    break;
            }
        }

        /// <summary>
        /// Lays cells out left to right, three per row, starting at the bounds' top-left, and drops
        /// the cached display list. Example: cell 4 sits in column 1 of row 1, at (Left + 25, Top +
        /// 25).
        /// </summary>
        public override void Invalidate()
        {
            mDisplayList = null;

            int cntr = 0;
            int rows = 0;
            foreach (Cell c in mCells)
            {
                c.Extents = new Rectangle(Bounds.Left + GRID_CELL_WIDTH * cntr++, Bounds.Top + GRID_CELL_HEIGHT * rows, GRID_CELL_WIDTH, GRID_CELL_HEIGHT);

                if (cntr == 3)
                {
                    cntr = 0;
                    ++rows;
                }
            }

            base.Invalidate();
        }

        /// <summary>
        /// Combines every cell's list once and reuses the result until Invalidate, so status
        /// changes appear only after an Invalidate.
        /// </summary>
        private DisplayList GetDisplayList()
        {
            if (mDisplayList != null)
                return mDisplayList;

            mDisplayList = new Autodesk.Catalyst.Components.Display.Renderer.DisplayList((Application.ActiveDocument as FreewayDocument).ActiveModelSheet.Scene);
            foreach (Cell cell in mCells)
            {
                mDisplayList.Add(cell.GetDisplayList());
            }

            return mDisplayList;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelContext == null || !IsShowing())
                return;

            modelContext.Draw(GetDisplayList());
        }

        /// <summary>
        /// Nothing to compose; drawing comes from the cells' display lists.
        /// </summary>
        protected override void Compose()
        {
        }

        /// <summary>
        /// Visibility comes from this class's own flag, which only Show and Hide change.
        /// </summary>
        public override bool IsShowing()
        {
            return mbShowing;
        }

        public override void Show()
        {
            mbShowing = true;
        }

        public override void Hide()
        {
            mbShowing = false;
        }
    }
}
