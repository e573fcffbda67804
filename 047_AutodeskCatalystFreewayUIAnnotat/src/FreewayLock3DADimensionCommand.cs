/*
 * Locks or unlocks 3D annotation dimensions, either from a context-menu entry over the selection
 * or from a lock or unlock glyph shown next to a hovered dimension. A hover restarts a 100 ms
 * timer. When the timer fires, the single highlighted dimension that may be edited gets the glyph
 * that matches its lock state, placed beside the cursor. Mouse moves keep the glyph still while
 * the cursor stays near it, then let it trail the cursor, and hide it once the dimension is no
 * longer highlighted. Clicking the glyph runs the same path as the command: lock sends a
 * relationship-creation request and unlock sends a relationship-deletion request through the
 * document. The handlers share mOperation, mCurrentDimension and mCurPos.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.AnnotationCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Size = System.Drawing.Size;
using Timer = System.Windows.Forms.Timer;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    public class FreewayLock3DADimensionCommand : FreewayCommand
    {
        #region Private Data

        /// <summary>
        /// Delay in milliseconds between the last hover event and the glyph appearing; used as the
        /// timer interval.
        /// </summary>
        private const Int32 DisplayThreshold = 100;
        /// <summary>
        /// Static, so every instance shares the glyphs and each constructor call replaces them with
        /// new ones.
        /// </summary>
        private static FreewayGlyph mLockedGlyph;
        private static FreewayGlyph mUnlockedGlyph;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread together with the mouse
        /// handlers and needs no locking of the shared fields.
        /// </summary>
        private Timer mTimer = new Timer();
        /// <summary>
        /// Decides what ExecuteDimLockUnlock sends; set by the context-menu query or by a glyph
        /// click before ExecuteCommand runs.
        /// </summary>
        private OperationType mOperation = OperationType.Unknown;
        /// <summary>
        /// The dimension the glyph belongs to; null when no glyph target is being tracked.
        /// </summary>
        private Freeway3DADimension mCurrentDimension;
        private PathedObject mPathedObject;
        /// <summary>
        /// Screen position last given to the active glyph, reused as the base for drag offsets and
        /// for the swapped glyph after a click.
        /// </summary>
        private Point mCurPos = Point.Empty;
        /// <summary>
        /// Cursor position from the previous move event, so each move shifts a following glyph by
        /// the delta between events.
        /// </summary>
        private Point mLastCursorPoint = Point.Empty;
        /// <summary>
        /// True once the cursor has left the zone around the glyph and the glyph is trailing the
        /// cursor.
        /// </summary>
        private Boolean mbFollowMouse;
        /// <summary>
        /// Set after a glyph click so a hover over empty space does not clear the glyph straight
        /// away; cleared when nothing is highlighted or selected.
        /// </summary>
        private Boolean mbSelected;
        /// <summary>
        /// Extra width and height added around the glyph bounds to form the zone in which the glyph
        /// stays put.
        /// </summary>
        private Size mSizeGap = new Size(40, 30);

        #endregion  Private Data

        #region Constructor/Destructor

        public FreewayLock3DADimensionCommand(Application application) : base(application)
        {
            mTimer.Interval = DisplayThreshold;
            IsInteractorBased = false;
            // Glyphs must exist before Advise, because Advise subscribes to their selection events
            // and would hit null glyphs otherwise.
            CreateGlyphs();
            Advise();
        }

        ~FreewayLock3DADimensionCommand()
        {
            // Unsubscribes in the same order Advise subscribed, before the glyph references are
            // dropped, since UnAdvise still reads both glyphs.
            UnAdvise();
            DestroyGlyphs();
        }
        #endregion

        public override String UniqueIdentifier
        {
            get { return Names.Commands.LockDimensionCommand; }
        }

        public override Boolean Enabled
        {
            // The command is available only when the active document is a FreewayDocument, which
            // every handler below casts to.
            get { return Application.ActiveDocument is FreewayDocument; }
        }

        private void CreateGlyphs()
        {
            // Both glyphs are built at the origin; the real screen position is set through
            // GlyphBaseScreenPosition when one is shown.
            FreewayGlyphStruct glyphTemplateLocked = new FreewayGlyphStruct(FreewayResource.LockedDimensionDefault,
                FreewayResource.LockedDimensionHighlight, new Point3d(0, 0, 0), Names.GlyphNames.LockedDimensionGlyph);
            mLockedGlyph = new FreewayGlyph(Application, glyphTemplateLocked);

            FreewayGlyphStruct glyphTemplate = new FreewayGlyphStruct(FreewayResource.UnlockedDimensionDefault,
                FreewayResource.UnlockedDimensionHighlight, new Point3d(0, 0, 0), Names.GlyphNames.UnlockedDimensionGlyph);
            mUnlockedGlyph = new FreewayGlyph(Application, glyphTemplate);
        }

        private void DestroyGlyphs()
        {
            mLockedGlyph = null;
            mUnlockedGlyph = null;
        }

        private void Advise()
        {
            mTimer.Tick += mTimer_Tick;
            Application.EventManager.MouseEvents.OnMouseEventHoverBegin +=
                MouseEvents_OnMouseEventHoverBegin;
            Application.EventManager.MouseEvents.OnMouseEventMove +=
                MouseEvents_OnMouseEventMove;
            Application.EventManager.MouseEvents.OnMouseEventHoverEnd +=
                MouseEvents_OnMouseEventHoverEnd;

            mLockedGlyph.OnGlyphSelectionEvent += LockedGlyph_OnGlyphSelectionEvent;
            mUnlockedGlyph.OnGlyphSelectionEvent += UnlockedGlyph_OnGlyphSelectionEvent;
        }

        private void UnAdvise()
        {
            mTimer.Tick -= mTimer_Tick;
            Application.EventManager.MouseEvents.OnMouseEventHoverBegin -=
                MouseEvents_OnMouseEventHoverBegin;
            Application.EventManager.MouseEvents.OnMouseEventMove -=
                MouseEvents_OnMouseEventMove;
            Application.EventManager.MouseEvents.OnMouseEventHoverEnd -=
                MouseEvents_OnMouseEventHoverEnd;

            mLockedGlyph.OnGlyphSelectionEvent -= LockedGlyph_OnGlyphSelectionEvent;
            mUnlockedGlyph.OnGlyphSelectionEvent -= UnlockedGlyph_OnGlyphSelectionEvent;
        }

        protected override void SetCommandType()
        {
            // Marks the command as an edit command for the framework.
            mCommandType =  CommandType.Edit;
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> selectionCriterias = new List<SelectionStateInfo>();
            // A single criterion that allows any selection, so the query below decides per object
            // whether the entry appears.
            SelectionCommandState.SelectionCmdStateFilter selectionState = SelectionCommandState.SelectionCmdStateFilter.SelectionAllowAny;
            selectionCriterias.Add(new SelectionStateInfo(selectionState, true));

            return selectionCriterias;

        }

        /// <summary>
        /// Adds the menu entry only if every selected object is a dimension that may be edited. It
        /// also sets mOperation from the lock states it finds.
        /// </summary>
        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            PathedObjectSet selectionSet = queryCtx.TargetObjectsSet;

            // With nothing targeted no entry is added and mOperation keeps its previous value.
            if (selectionSet.Count == 0)
            {
                return;
            }

            PathedObject pathedObject = null;
            
            // Stays true only if every selected dimension is locked; in that case the entry is
            // checked and means unlock.
            Boolean bLockTheseDims = true;
            // Stays true only if every selected dimension is unlocked; in that case the entry is
            // unchecked and means lock.
            Boolean bLockThoseDims = true;
            // Cleared, and the loop stopped, at the first object that is not a dimension or may
            // not be edited, so no entry is added at all.
            Boolean bCanLockPlusDims = true;
            foreach (PathedObject pathedObj in selectionSet)
            {
                pathedObject = pathedObj;
                Freeway3DADimension dim;
                FreewayOccurrencePath path;
                if (pathedObject != null && pathedObject.Object is Freeway3DADimension)
                {
                    dim = (Freeway3DADimension) pathedObject.Object;
                    path = new FreewayOccurrencePath(pathedObject);
                    if (Edit3DAValueCommand.dimOkToEdit(dim, path) == false)
                    {
                        bCanLockPlusDims = false;
                        break;
                    }
                    if (dim.Locked)
                    {
                        bLockThoseDims = false;
                    }
                    else
                    {
                        bLockTheseDims = false;
                    }
                }
                else
                {
                    bCanLockPlusDims = false;
                    break;
                }
            }

            if (bCanLockPlusDims)
            {
                // A uniform lock state gets a checked entry. For example, two locked dimensions
                // give a checked entry and Unlock, and two unlocked ones give an unchecked entry
                // and Lock.
                if (bLockThoseDims || bLockTheseDims)//Add exclusive check mark as well
                {
                    queryCtx.AddInterest(new CtxMenuCheckedInfo(UniqueIdentifier, AnnotationCommandsRes.IDS_Command_LockDimension, bLockTheseDims));
                    mOperation = bLockTheseDims ? OperationType.Unlock : OperationType.Lock;
                }
                else
                {
                    // Mixed lock states get a plain entry that locks all of them.
                    queryCtx.AddInterest(new CtxMenuCmdInfo(UniqueIdentifier));
                    mOperation = OperationType.Lock;
                }
            }
        }

        /// <summary>
        /// Applies mOperation to every dimension in the selection; the hovered dimension is
        /// processed on its own only when the selection holds no dimension.
        /// </summary>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            Document doc = Application.ActiveDocument;
            Freeway3DADimension dim;
            foreach (PathedObject pathedObject in doc.SelectionSet)
            {
                dim = pathedObject.Object as Freeway3DADimension;
                if (dim != null)
                {
                    ExecuteDimLockUnlock(dim, ref status);
                    // Clearing here keeps a hovered dimension that is also selected from being
                    // toggled a second time after the loop.
                    mCurrentDimension = null;
                }
            }
            if (mCurrentDimension != null)
            {
                ExecuteDimLockUnlock(mCurrentDimension, ref status);
            }
            
            // The shared status object collects the results of every request, so one failure
            // aborts the whole command.
            if (status.IsOK())
            {
                EndCommand();
            }
            else
            {
                AbortCommand();
            }
           
        }

        /// <summary>
        /// Builds the request for mOperation and sends it through the document with the shared
        /// status. It then refreshes the dimension's display node so the lock state shows at once.
        /// </summary>
        private void ExecuteDimLockUnlock(Freeway3DADimension dim, ref FreewayStatus status)
        {
            Document doc = Application.ActiveDocument;
            FreewayDocument fwDoc = doc as FreewayDocument;

            FIRequest request;
            if (mOperation == OperationType.Lock)
            {
                // Locking creates a relationship that holds the dimension at its current value.
                request = BodyMod3DAUtil.GetCreateRelationshipRequest(dim, fwDoc, dim.Value, false, status);
            }
            else if (mOperation == OperationType.Unlock)
            {
                // Unlocking deletes the relationship attached to this dimension.
                request = new FIDelete3DARelationshipRequest(fwDoc, null, dim);
            }
            else
            {
                request = null;       
            }
            
            fwDoc.ProcessChangeRequest(request, ref status);

            dim.UpdateDimensionDisplayNode();
        }

        /// <summary>
        /// Fires once after hovering pauses for DisplayThreshold milliseconds. It shows the glyph
        /// for the single highlighted dimension when that dimension is not being edited or moved
        /// and may be edited.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs args)
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            if (doc == null)
            {
                return;
            }

            // One-shot: the next hover begin restarts the timer.
            mTimer.Stop();

            Point globalCursorPoint = Cursor.Position;
            // Glyph positions and pick rays work in the view window's client coordinates, not in
            // screen coordinates.
            Point cursorPoint = doc.DefaultWindow.MDIChild.PointToClientWindow(globalCursorPoint);

            PathedObject pathedObject =  null;
            if (doc.HighlightSet.Count == 1)
            {
                pathedObject = doc.HighlightSet[0];
            }

            if (pathedObject != null)
            {
                Freeway3DADimension dim = pathedObject.Object as Freeway3DADimension;
                if (dim != null && dim.IsBeingEdited == false && dim.IsBeingReposition == false)
                {
                    FreewayOccurrencePath path = new FreewayOccurrencePath(dim);
                    if (Edit3DAValueCommand.dimOkToEdit(dim, path))
                    {
                        // For a dimension that is already selected, highlighting alone is not
                        // enough. The cursor ray is cut with the annotation plane, and the glyph
                        // is shown only when that point lies within the bounds radius of the
                        // dimension's reference point.
                        if (doc.SelectionSet.Contains(new PathedObject(dim)))//The dim is selected
                        {//need to check this is what user wants by checking intersection point is inside the dim bounding box
                            Plane plane = new Plane(dim.AnnotationPlane.WorldPointOnPlane, dim.AnnotationPlane.WorldPlaneNormal);
                            Ray3d ray = doc.Sheet3D.Scene.View.GetPickRay(cursorPoint.X, cursorPoint.Y, 1.0);
                            Point3d pickPoint = Point3d.kOrigin;
                            ray.intersectWith(plane, ref pickPoint);
                            // Returning here leaves any visible glyph as it is and skips the
                            // redraw.
                            if (pickPoint.distanceTo(dim.PointOnDimension) > dim.Bounds.Radius  )//if pick not inside the dim bounding box
                            {
                                return;
                            }
                        }

                        mCurrentDimension = dim;
                        mPathedObject = pathedObject;

                        if (dim.Locked)
                        {
                            mLockedGlyph.Active = true;
                            // First placement uses the side rule in CalculateGlyphPosition, not a
                            // drag offset.
                            mCurPos = CalculateGlyphPosition(mLockedGlyph.Bounds, cursorPoint, false);
                            mLockedGlyph.GlyphBaseScreenPosition = mCurPos;
                        }
                        else
                        {
                            mUnlockedGlyph.Active = true;
                            mCurPos = CalculateGlyphPosition(mUnlockedGlyph.Bounds, cursorPoint, false);
                            mUnlockedGlyph.GlyphBaseScreenPosition = mCurPos;
                        }
                        // A freshly placed glyph stays still until the cursor leaves the zone
                        // around it.
                        mbFollowMouse = false;
                    }
                }
            }
            else
            {
                // Nothing, or more than one object, highlighted: the glyphs are hidden.
                ResetGlyphs();
            }
            doc.Draw();

        }

        /// <summary>
        /// Restarts the display timer whenever the hovered single highlight is a dimension.
        /// Hovering over nothing clears the target, unless a glyph was just clicked.
        /// </summary>
        private void MouseEvents_OnMouseEventHoverBegin(MouseEventContext context)
        {
            FreewayDocument doc = context.Document as FreewayDocument;
            if (doc == null)
            {
                return;
            }

            PathedObject pathedObject = null;
            if (doc.HighlightSet.Count == 1)
            {
                pathedObject = doc.HighlightSet[0];
            }

            if (pathedObject != null)
            {
                if (pathedObject.Object is Freeway3DADimension)
                {
                    Freeway3DADimension dim = pathedObject.Object as Freeway3DADimension;
                    // Glyphs are hidden while the dimension is being edited or repositioned, and
                    // no timer is started.
                    if (dim.IsBeingEdited || dim.IsBeingReposition)
                    {
                        mLockedGlyph.Active = false;
                        mUnlockedGlyph.Active = false;
                        return;
                    }
                    // A different dimension drops the old glyph and tracks the new one; the same
                    // dimension only restarts the wait.
                    if (mCurrentDimension != dim)
                    {
                        ResetGlyphs();
                        mCurrentDimension = dim;
                        mPathedObject = pathedObject;
                        mTimer.Stop();
                        mTimer.Start();
                    }
                    else
                    {
                        mTimer.Stop();
                        mTimer.Start();
                    }
                }
            }
            else
            {
                if (mbSelected == false)
                {
                    ResetGlyphs();
                    mCurrentDimension = null;
                }
            }
        }

        /// <summary>
        /// Keeps an active glyph with its dimension. It hides the glyph when the target is lost and
        /// moves it with the cursor once the cursor leaves the zone around it.
        /// </summary>
        private void MouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            FreewayDocument doc = context.Document as FreewayDocument;
            if (doc == null)
            {
                return;
            }
            Point globalCursorPoint = Cursor.Position;
            Point cursorPoint = doc.DefaultWindow.MDIChild.PointToClientWindow(globalCursorPoint);
            // A right-button drag hides the glyphs, so the checks below do nothing until the timer
            // shows them again.
            if (context.MouseEventArgs.Button == MouseButtons.Right)
            {
                ResetGlyphs();
            }

            if (mLockedGlyph.Active || mUnlockedGlyph.Active)
            {
                // When nothing is highlighted or selected, a following glyph is kept and a resting
                // glyph is hidden.
                if (mCurrentDimension == null || (doc.HighlightSet.Count == 0 && doc.SelectionSet.Count == 0 ))
                {
                    mbSelected = false;
                    if (!mbFollowMouse)
                    {
                        ResetGlyphs();
                    }
                    
                    return;
                }
                // A selected dimension that is being dragged loses its glyph.
                if (mCurrentDimension != null && doc.SelectionSet.Contains(new PathedObject(mCurrentDimension)) &&
                    mCurrentDimension.IsBeingReposition)
                {
                    ResetGlyphs();
                    return;
                }
                if (mCurrentDimension != null
                    && !doc.HighlightSet.Contains(new PathedObject(mCurrentDimension)))
                {
                    // The dimension lost its highlight, but if the glyph's own item is highlighted
                    // the cursor is over the glyph, so the glyph stays.
                    if (mLockedGlyph.ActiveItem != null &&
                        doc.HighlightSet.Contains(new PathedObject(mLockedGlyph.ActiveItem)))
                    {
                        return;
                    }
                    if (mUnlockedGlyph.ActiveItem != null &&
                        doc.HighlightSet.Contains(new PathedObject(mUnlockedGlyph.ActiveItem)))
                    {
                        return;
                    }

                    mCurrentDimension = null;
                    ResetGlyphs();
                    return;
                }
                Size sizecheck;
                Point curPosCheck;
                Point RectangPosCheck;
                Rectangle rectCheck;

                if (mLockedGlyph.Active)
                {
                    Rectangle bounds = mLockedGlyph.Bounds;
                    sizecheck = bounds.Size;
                    curPosCheck = mLockedGlyph.GlyphBaseScreenPosition;
                    // Zone around the glyph: its bounds grown by mSizeGap and centred on the base
                    // position. For a 32x20 glyph at (100,50) this gives the rectangle (80,35)
                    // sized 72x50, spanning x 80 to 152 and y 35 to 85.
                    RectangPosCheck = new Point(curPosCheck.X - mSizeGap.Width / 2, curPosCheck.Y - mSizeGap.Height / 2);
                    sizecheck.Width += mSizeGap.Width;
                    sizecheck.Height += mSizeGap.Height;

                    rectCheck = new Rectangle(RectangPosCheck, sizecheck);
                    //if mouse is out of the locked glyph or unlocked glyph bounds, make the glyph follow
                    if (!mbFollowMouse)
                    {
                        // Leaving both the zone and the glyph bounds starts following. The first
                        // shift uses the delta from the previous move event.
                        if (!rectCheck.Contains(cursorPoint) && !mLockedGlyph.Bounds.Contains(cursorPoint))
                        {
                            mbFollowMouse = true;
                            mCurPos = CalculateGlyphPosition(mLockedGlyph.Bounds, cursorPoint, true);
                            mLockedGlyph.GlyphBaseScreenPosition = mCurPos;
                        }
                    }
                    else
                    {
                        // Already following: shift by the cursor movement since the last event.
                        mCurPos = CalculateGlyphPosition(mLockedGlyph.Bounds, cursorPoint, true);
                        mLockedGlyph.GlyphBaseScreenPosition = mCurPos;
                    }
                }
                else
                {
                    Rectangle bounds = mUnlockedGlyph.Bounds;
                    sizecheck = bounds.Size;
                    curPosCheck = mUnlockedGlyph.GlyphBaseScreenPosition;
                    RectangPosCheck = new Point(curPosCheck.X - mSizeGap.Width / 2, curPosCheck.Y - mSizeGap.Height / 2);
                    sizecheck.Width += mSizeGap.Width;
                    sizecheck.Height += mSizeGap.Height;

                    rectCheck = new Rectangle(RectangPosCheck, sizecheck);
                    //if mouse is out of the locked glyph or unlocked glyph bounds, make the glyph follow
                    if (mbFollowMouse || (!rectCheck.Contains(cursorPoint) && !mUnlockedGlyph.Bounds.Contains(cursorPoint)))
                    {
                        mbFollowMouse = true;
                        mCurPos = CalculateGlyphPosition(mUnlockedGlyph.Bounds, cursorPoint, true);
                        mUnlockedGlyph.GlyphBaseScreenPosition = mCurPos;
                    }
                }
            }

            // Recorded on every move, even with no glyph active, so the next delta covers a single
            // event.
            mLastCursorPoint = cursorPoint;
        }

        private void MouseEvents_OnMouseEventHoverEnd(MouseEventContext context)
        {
            FreewayDocument doc = context.Document as FreewayDocument;
            if (doc == null)
            {
                return;
            }

            // The glyphs are kept while something is still highlighted, such as the glyph itself
            // under the cursor.
            if (doc.HighlightSet.Count == 0)
            {
                ResetGlyphs();
            }
        }

        /// <summary>
        /// A click on the locked glyph unlocks through ExecuteCommand. On success it shows the
        /// unlocked glyph in the same spot.
        /// </summary>
        private void LockedGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            if (context != null && context.Document != null && context.Sender == mLockedGlyph)
            {
                if (mCurrentDimension != null)
                {
                    mOperation = OperationType.Unlock;
                    FreewayStatus status = new FreewayStatus();
                    // ExecuteCommand acts on the selected dimensions if there are any, and
                    // otherwise on mCurrentDimension.
                    ExecuteCommand(ref status);
                    if (status.IsOK())
                    {
                        mLockedGlyph.Active = false;
                        mUnlockedGlyph.Active = true;
                        mUnlockedGlyph.GlyphBaseScreenPosition = mCurPos;
                        mbFollowMouse = false; 
                        // Keeps the hover-begin handler from clearing the new glyph straight after
                        // the click.
                        mbSelected = true;
                        // Highlights the dimension again so the move handler still treats it as
                        // the glyph's target.
                        if (null != mPathedObject && (mPathedObject.Object as Freeway3DADimension) == mCurrentDimension)
                        {
                            context.Document.HighlightSet.Add(mPathedObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the locked-glyph handler: locks, then shows the locked glyph at mCurPos.
        /// </summary>
        private void UnlockedGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            if (context != null && context.Document != null && context.Sender == mUnlockedGlyph)
            {
                if (mCurrentDimension !=  null)
                {
                    mOperation = OperationType.Lock;
                    FreewayStatus status = new FreewayStatus();
                    ExecuteCommand(ref status);
                    if (status.IsOK())
                    {
                        mLockedGlyph.Active = true;
                        mUnlockedGlyph.Active = false;
                        mLockedGlyph.GlyphBaseScreenPosition = mCurPos;
                        mbFollowMouse = false; 
                        mbSelected = true;
                        if (null != mPathedObject && (mPathedObject.Object as Freeway3DADimension) == mCurrentDimension)
                        {
                            context.Document.HighlightSet.Add(mPathedObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides both glyphs and stops following; mCurrentDimension is left for the caller to
        /// clear.
        /// </summary>
        private void ResetGlyphs()
        {
            mbFollowMouse = false;
            mLockedGlyph.Active = false;
            mUnlockedGlyph.Active = false;
        }

        /// <summary>
        /// With bMove set, shifts mCurPos by the cursor movement since the last event. For example,
        /// mCurPos (100,50) with the cursor moving from (200,80) to (210,85) gives (110,55).
        /// Otherwise it places the glyph vertically centred on the cursor, on the side chosen by
        /// comparing the cursor with the glyph's horizontal midpoint.
        /// </summary>
        private Point CalculateGlyphPosition(Rectangle glyphRec, Point cursorPoint, Boolean bMove)
        {
            Point rst = mCurPos;
            Point rectPoint = new Point(glyphRec.Left, glyphRec.Top);
            if (bMove)
            {
                rst.X +=  cursorPoint.X - mLastCursorPoint.X;
                rst.Y += cursorPoint.Y - mLastCursorPoint.Y;
            }
            else
            {
                // Example with a 32x20 glyph whose left edge is 90: a cursor at (100,60) is not
                // past 106, so the glyph starts at (100,50). A cursor at (120,60) gives (88,50),
                // ending the glyph at the cursor.
                if (cursorPoint.X <= rectPoint.X + glyphRec.Width / 2)
                {
                    rst.X = cursorPoint.X;
                    rst.Y = cursorPoint.Y - glyphRec.Height / 2;
                }
                else
                {
                    rst.X = cursorPoint.X - glyphRec.Width;
                    rst.Y = cursorPoint.Y - glyphRec.Height / 2;
                }
            }
            return rst;
        }

        /// <summary>
        /// Unknown is the starting value and makes ExecuteDimLockUnlock build no request.
        /// </summary>
        private enum OperationType
        {
            Unknown = 0,
            Lock = 1,
            Unlock = 2
        }
    }
}
