/*
 * Routes application-wide mouse, selection, drag, keyboard, window, overlay and ribbon events to
 * the assembly tree and favorite folders tree held by a browser control. Most handlers first check
 * that the event's document is the assembly tree's document. Mouse events go through a hit test
 * that finds the gadget under the pointer. The current gadget is kept in one field that the move,
 * hover and drag handlers all read and update. Keyboard listening starts in the constructor, while
 * Begin and End add and remove every other subscription, and the two ribbon handlers move the
 * tree's top frame and shift both trees to match.
 */
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.OverlayControls;
using Names = Autodesk.Catalyst.Components.Interfaces.Names;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Events;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
	public class BrowserBehavior
	{
		/// <summary>
		/// Ribbon height last handled by the active-tab handler, truncated to int; -1 means no
		/// height has been recorded yet, so the first maximized tab change always goes on to
		/// reposition the trees.
		/// </summary>
		private int mOldRibbonHeight = -1;

        /// <summary>
        /// Gadget under the pointer as last set by the move handler or by the end of a drag. Hover
        /// and drag handlers act on this gadget instead of hit-testing again, so it must be current
        /// before they run.
        /// </summary>
        private BrowserGadget mActiveGadget;

		/// <summary>
		/// Set only by a drag begin on a draggable gadget with the left button, and cleared at drag
		/// end. While it is set, GetHitGadget returns the active gadget unchanged, and the move, up
		/// and click handlers return early.
		/// </summary>
		private bool mbDragInProgress;
		private BrowserControl mBrowserControl;
        /// <summary>
        /// Cached from the assembly tree in the constructor and used by IsAllowed, the keyboard
        /// handler and the keyboard subscription.
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
		/// <summary>
		/// When true, the multiselect query handler sets behavior N; when false, the query is left
		/// as other handlers set it.
		/// </summary>
		private bool mbDoMultiSelect;

		public BrowserBehavior (AssemblyTree at, BrowserControl bc)
		{
			this.BrowserControl = bc;
			this.BrowserControl.AssemblyTree = at;
			
			this.mApplication = this.BrowserControl.AssemblyTree.Application;
			BeginListeningToKeyboard ();
		}
		
		public BrowserGadget ActiveGadget
		{
			get
			{
				return mActiveGadget;
			}
		}
		
		public BrowserControl BrowserControl 
		{ 
			get
			{
				return mBrowserControl;
			}
			set
			{
				mBrowserControl = value;
			}
		}

		/// <summary>
		/// Public setter: code outside this class that sets it changes hit-testing and stops the
		/// move, up and click handlers just as a real drag does.
		/// </summary>
		public bool DragInProgress
		{
			get
			{
				return mbDragInProgress;
			}
			set
			{
				mbDragInProgress = value;
			}
		}
		
		public bool DoMultiSelect {
			get { return mbDoMultiSelect; }
			set { mbDoMultiSelect = value; }
		}

		/// <summary>
		/// Returns null when the tree is hidden, when full MM selection mode is active, or when
		/// IsAllowed is false. During a drag it returns the active gadget without testing.
		/// Otherwise it picks the tree whose bounds contain p, checks that tree's frame gadgets
		/// first, and then asks the node in the row under p.
		/// </summary>
		private BrowserGadget GetHitGadget(Point p)
		{
			if (!this.BrowserControl.AssemblyTree.IsShowing())
			{
				return null;
			}

			if (this.BrowserControl.AssemblyTree.Application.EventManager.SelectionEvents.SelectionMode is
			    Autodesk.Catalyst.Components.OverlayControls.SelectionModes.FullMMSelectionMode)
			{
				return null;
			}
			
			if (!IsAllowed())
				return null;

			if (mbDragInProgress)
			{
				return mActiveGadget;
			}

            BrowserGadget hitGadget = null;
		    BrowserTree hitTree = null;

		    var currentTreeBounds = this.BrowserControl.AssemblyTree.Bounds;
            // The assembly tree is tested first, so where its bounds overlap the favorite folders,
            // the assembly tree wins.
            if (currentTreeBounds.Contains(p))
            {
                hitTree = this.BrowserControl.AssemblyTree;
            }
            else if (this.BrowserControl.FavoriteFolders.Bounds.Contains(p))
            {
                hitTree = this.BrowserControl.FavoriteFolders;
            }
            else
            {
                return null;
            }
            
			// Check the frame gadgets new style
			foreach (BrowserGadget gadget in hitTree.FrameGadgets)
			{
				if (gadget.GadgetHitTest(p))
				{
					return gadget;
				}
			}

            // Row index is 1-based and uses integer division that truncates toward zero. Example:
            // p.Y 130, top component Y 100 and a node offset of 20 give 30 / 20 + 1 = 2, the
            // second visible row.
            int nodeIndex = (p.Y - hitTree.TopComponent.GetY()) / BrowserTree.msNodeYOffset + 1;

            hitGadget = null;

			// Rows past the last visible node are not in VisibleNodes, so a point below the tree
			// content leaves the result null.
			if (hitTree.VisibleNodes.Contains(nodeIndex))
			{
				BrowserNode newNode = hitTree.VisibleNodes.Obtain(nodeIndex);

				// p is passed by ref, so the node's hit test is free to change it; p is not read
				// again after this call.
				hitGadget = (BrowserGadget)newNode.GadgetHitTest(ref p);
			}
			
			return hitGadget;
		}
		
		/// <summary>
		/// Uses the same bounds order as GetHitGadget but without its visibility, mode and drag
		/// gates; returns null when p is in neither tree.
		/// </summary>
		private BrowserTree GetHitBrowserTree(Point p)
		{
			BrowserTree tree = null;
            var currentTreeBounds = this.BrowserControl.AssemblyTree.Bounds;
            if (currentTreeBounds.Contains(p))
            {
                tree = this.BrowserControl.AssemblyTree;
            }
            else if (this.BrowserControl.FavoriteFolders.Bounds.Contains(p))
            {
                tree = this.BrowserControl.FavoriteFolders;
            }
			return tree;
		}

		/// <summary>
		/// Ends the tree document's active interactor as committed unless that interactor runs the
		/// select command, which is left running.
		/// </summary>
		public void CommitCurrentCommand()
		{
            Interactor curInteractor = this.BrowserControl.AssemblyTree.Document.Interactors.ActiveInteractor;
            bool isSelectInteractor = curInteractor.Command.UniqueIdentifier == Names.Commands.CommandSelect;
            if (!isSelectInteractor)
            {
                curInteractor.End(Interactor.ReasonsForEnding.Commited);
            }
        }
		
		#region Mouse Events
		/// <summary>
		/// Compares document references. Returns false when no assembly tree is attached, so every
		/// gated handler ignores events until one is set.
		/// </summary>
		private bool MyDoc(Document thisDoc)
		{
			if (this.BrowserControl.AssemblyTree != null)
			{
				Document doc = this.BrowserControl.AssemblyTree.Document;
				if (doc == thisDoc)
					return true;
				else 
					return false;
			}
			return false;
		}
		/// <summary>
		/// Activates the event's document first when it is not the active one, so a press in
		/// another document's browser switches to that document before the gadget sees it. Only
		/// left and right buttons reach the gadget, and this handler is not gated by
		/// DragInProgress.
		/// </summary>
		private void mouseEvents_OnMouseEventDown(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			Document curDoc = this.BrowserControl.AssemblyTree.Application.ActiveDocument;
			if(doc != curDoc)
			{
				doc.Activate();
			}
			
			var hitGadget = GetHitGadget(context.MouseEventArgs.Location);
			if (hitGadget != null)
			{
				if (context.MouseEventArgs.Button == MouseButtons.Right)
				{
					hitGadget.OnMouseRightDown(context);
				}
				else if (context.MouseEventArgs.Button == MouseButtons.Left)
				{
					hitGadget.OnMouseLeftDown(context);
				}
			}
		}
		/// <summary>
		/// Skipped during a drag and while the left button is held, so the active gadget stays
		/// fixed from press to drag begin. The old gadget gets leave before the new one gets enter.
		/// A node gadget re-highlights its object on every move, not only on enter.
		/// </summary>
		[EventHandlerPriority((byte)0)]
		private void mouseEvents_OnMouseEventMove(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if (DragInProgress)
				return ;
			
			if (context.MouseEventArgs.Button == MouseButtons.Left)
				return;
			
			BrowserGadget hitGadget = GetHitGadget(context.MouseEventArgs.Location);

			if ((mActiveGadget != null) && (hitGadget != mActiveGadget))
			{
				mActiveGadget.OnMouseLeave(context);
			}

			if ((hitGadget != null) && (hitGadget != mActiveGadget))
			{
				hitGadget.OnMouseEnter(context);
			}
			
			mActiveGadget = hitGadget;
			
			BrowserNodeGadget bng = mActiveGadget as BrowserNodeGadget;
			if (bng == null)
			{
				return;
			}
			bng.BrowserNode.HighlightObject();
		}

		/// <summary>
		/// Skipped during a drag, so the release that ends a drag is not also delivered as a gadget
		/// mouse-up here.
		/// </summary>
		private void mouseEvents_OnMouseEventUp(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if (DragInProgress)
				return ;
			var hitGadget = GetHitGadget(context.MouseEventArgs.Location);
			if (hitGadget != null)
			{
				if (context.MouseEventArgs.Button == MouseButtons.Right)
				{
					hitGadget.OnMouseRightUp(context);
				}
				else if (context.MouseEventArgs.Button == MouseButtons.Left)
				{
					hitGadget.OnMouseLeftUp(context);
				}
			}
		}

		/// <summary>
		/// Same gating as mouse-up; a click that lands outside any gadget passes through untouched.
		/// </summary>
		private void mouseEvents_OnMouseEventClick(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if (DragInProgress)
				return ;

			// Propagate click event to gadgets.
			var hitGadget = GetHitGadget(context.MouseEventArgs.Location);
			if (hitGadget != null)
			{
				if (context.MouseEventArgs.Button == MouseButtons.Right)
				{
					hitGadget.OnMouseRightClick(context);
				}
				else if (context.MouseEventArgs.Button == MouseButtons.Left)
				{
					hitGadget.OnMouseLeftClick(context);
				}
			}
		}

		/// <summary>
		/// Not gated by DragInProgress. Only a left double-click on a gadget is consumed; Handled
		/// is set so other handlers see it as taken.
		/// </summary>
		private void mouseEvents_OnMouseEventDoubleClick(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			var hitGadget = GetHitGadget(context.MouseEventArgs.Location);
			if (hitGadget != null)
			{
				if (context.MouseEventArgs.Button == MouseButtons.Left)
				{
					hitGadget.OnMouseLeftDoubleClick(context);
					context.Handled = true;
				}
			}
		}
		/// <summary>
		/// Uses the gadget found by the last move rather than hit-testing, so the tooltip belongs
		/// to whatever the pointer last entered.
		/// </summary>
		private void mouseEvents_OnMouseHoverBegin(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if (mActiveGadget != null)
			{
				mActiveGadget.OnMouseHoverBegin(context);
			}
		}
		/// <summary>
		/// Pairs with hover begin and goes to the same active gadget, which may have changed in
		/// between if a move ran.
		/// </summary>
		private void mouseEvents_OnMouseHoverEnd(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if (mActiveGadget != null)
			{
				mActiveGadget.OnMouseHoverEnd(context);
			}
		}
		/// <summary>
		/// Priority 180 sets where this runs among wheel handlers. The screen cursor position is
		/// mapped to the MDI child's client coordinates before the tree bounds test. The event is
		/// consumed only when a tree with a slider is under the cursor; otherwise the wheel passes
		/// on to the view.
		/// </summary>
		[EventHandlerPriority(180)]
		private void mouseEvents_OnMouseWheel(MouseEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			
			//1. For a normal situation, the ScreenCursorPosition is actually relative to the frame/window now.
		    var hwndLoc = this.BrowserControl.AssemblyTree.Window.MDIChild.PointToClientWindow(context.ScreenCursorPosition);
            BrowserTree bt = this.GetHitBrowserTree(hwndLoc);
		    if (bt != null && bt.BrowserSlider != null)
		    {
                //2. It should notify our Mouse (pointer device) doing the wheeling. We don't have to transform it into worldspace .
		        bt.BrowserSlider.OnMouseWheel(context);
		        context.Handled = true;
		    }
		    
		}

		/// <summary>
		/// Returns false while the active selection's object is a context menu item button, which
		/// makes GetHitGadget return null so browser gadgets ignore the mouse while that button is
		/// selected.
		/// </summary>
		private bool IsAllowed()
		{
			bool lbAllowed = true;
			
			if(mApplication.EventManager.SelectionEvents.ActiveSelection != null)
			{
                if (mApplication.EventManager.SelectionEvents.ActiveSelection.PathedObject != null && 
                    mApplication.EventManager.SelectionEvents.ActiveSelection.PathedObject.Object is FwCtxMenuItemButton)
                {
                    lbAllowed = false;
                }
			}
			return lbAllowed;
		}
		#endregion

		#region Selection Events
		/// <summary>
		/// Vetoes selecting either tree's own HUD item as a whole; selections of anything else are
		/// left with whatever IsPermitted value they already had.
		/// </summary>
		private void selectionEvents_OnSelectionEventSelectPermitted(SelectionEventQueryContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
            if (context.Selection.PathedObject != null)
			{
                if (context.Selection.PathedObject.Object == this.BrowserControl.AssemblyTree.HudItem ||
                    context.Selection.PathedObject.Object == this.BrowserControl.FavoriteFolders.HudItem)
                {
                    context.IsPermitted = false;
                }
			}
		}
		/// <summary>
		/// Mirrors the select veto so the tree HUD items can't be unselected as a whole either.
		/// </summary>
		private void selectionEvents_OnSelectionEventUnSelectPermitted(UnSelectEventQueryContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
            if (context.Selection.PathedObject != null)
			{
                if (context.Selection.PathedObject.Object == this.BrowserControl.AssemblyTree.HudItem ||
                    context.Selection.PathedObject.Object == this.BrowserControl.FavoriteFolders.HudItem)
                {
                    context.IsPermitted = false;
                }
			}
		}
		/// <summary>
		/// Only answers when a gadget is active, and then permission equals that gadget's
		/// IsDraggable; with no active gadget the query is left unchanged.
		/// </summary>
		private void selectionEvents_OnSelectionEventDragPermitted(DragEventQueryContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
            if (mActiveGadget != null)
            {
                Interactor curInteractor = this.BrowserControl.AssemblyTree.Application.ActiveDocument.Interactors.ActiveInteractor;
                bool isSelectInteractor = (curInteractor.Command.UniqueIdentifier == Names.Commands.CommandSelect);
                context.IsPermitted = mActiveGadget.IsDraggable;
            }
		}
		/// <summary>
		/// A drag starts only for a draggable active gadget under the left button. OnDragBegin runs
		/// before the flag is set, so during that call GetHitGadget still performs a real hit test.
		/// </summary>
		private void selectionEvents_OnSelectionEventDragBegin(DragEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
            Interactor curInteractor = this.BrowserControl.AssemblyTree.Application.ActiveDocument.Interactors.ActiveInteractor;
            bool isSelectInteractor = (curInteractor.Command.UniqueIdentifier == Names.Commands.CommandSelect);
            if (mActiveGadget != null &&
					mActiveGadget.IsDraggable && 
			    	context.MouseEventContext.MouseEventArgs.Button == MouseButtons.Left
			   	)
			{
					mActiveGadget.OnDragBegin(context);
					DragInProgress = true;
			}
		}
		/// <summary>
		/// Forwards each move to the dragged gadget; when that gadget is a tree node, the tree
		/// under the pointer auto-scrolls. The favorite folders scroll only while they are showing.
		/// </summary>
		private void selectionEvents_OnSelectionEventDragMove(DragEventContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			
			if(mActiveGadget != null && DragInProgress)
			{
				mActiveGadget.OnDragMove(context);
				
				//Check if we are scrolling
			    if (mActiveGadget is BrowserNodeGadget)
			    {
			        // MouseEventArgs.Location is used directly here, in the same coordinates
			        // GetHitBrowserTree expects from the other mouse handlers.
			        var rawScreenPoint = context.MouseEventContext.MouseEventArgs.Location;

			        if (this.GetHitBrowserTree(rawScreenPoint) == this.BrowserControl.AssemblyTree)
			        {
                        this.BrowserControl.AssemblyTree.ScrollWhileDrag(rawScreenPoint);
			        }
			        else if (this.GetHitBrowserTree(rawScreenPoint) == this.BrowserControl.FavoriteFolders &&
			                 this.BrowserControl.FavoriteFolders != null &&
			                 this.BrowserControl.FavoriteFolders.IsShowing())
			        {
			            this.BrowserControl.FavoriteFolders.ScrollWhileDrag(rawScreenPoint);
			        }
			    }
			}
		}

		/// <summary>
		/// Ignored when no drag was started here. The dragged gadget gets drag end and then leave,
		/// because the pointer may have moved elsewhere during the drag.
		/// </summary>
		private void selectionEvents_OnSelectionEventDragEnd(DragEventEndContext context)
		{
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if (!DragInProgress)
				return ;
			if(mActiveGadget != null)
			{
				mActiveGadget.OnDragEnd(context);
				mActiveGadget.OnMouseLeave(context.MouseEventContext);
			}
			
			// Must be cleared before the hit test below; while it is set, GetHitGadget would just
			// return the dragged gadget instead of the one now under the pointer.
			DragInProgress = false;
			
			// Without a mouse context the active gadget keeps referring to the dragged gadget,
			// which has already been sent leave.
			if (context.MouseEventContext != null)
			{
				mActiveGadget = GetHitGadget(context.MouseEventContext.MouseEventArgs.Location);
				
				if (mActiveGadget != null)
				{
					mActiveGadget.OnMouseEnter(context.MouseEventContext);
				}
			}
		}
		/// <summary>
		/// Has no document check, so it answers the multiselect query for every document while
		/// subscribed.
		/// </summary>
		private void selectionEvents_OnSelectionEventQueryMultiselect(SelectionEventQueryMultiselectContext context)
		{
			if (DoMultiSelect)
				context.MultiselectBehavior = SelectionEventQueryMultiselectContext.Behavior.N;
		}
        #endregion

        #region ModelView Events

	    /// <summary>
	    /// Draws both trees on every overlay event, with no document filter.
	    /// </summary>
	    public void ModelWindowEvents_OnDrawOverlay(ModelWindowEventContext context)
	    {
            this.BrowserControl.AssemblyTree.OnDrawOverlay();
            this.BrowserControl.FavoriteFolders.OnDrawOverlay();
	    }

        #endregion

        /// <summary>
        /// Returns when no document is active, the event is for another document, or the tree's
        /// window has no MDI child; only then is the control re-laid out.
        /// </summary>
        private void windowEvents_OnSizeChanged(WindowEventContext context)
		{
			if(this.mApplication.ActiveDocument == null)
				return;
			Document doc = context.Document;
			if (!MyDoc(doc))
				return;
			if(this.BrowserControl.AssemblyTree.Window.MDIChild != null)
			{
				this.BrowserControl.OnResize();
			}
		}

        #region Keyboard Events
        /// <summary>
        /// Shift or Ctrl with B or F toggles the browser or the favorite folders. Both keys are
        /// matched in either case because KeyChar reflects the typed character. Other keys leave
        /// e.Handled as it was, and that value is copied to the context at the end.
        /// </summary>
        public void KeyboardEvents_OnKeyboardKeyPress(KeyboardPressEventContext context)
        {
            Document doc = context.Document;
            if (!MyDoc(doc))
                return;

            KeyPressEventArgs e = context.KeyPressEventArgs;
            if (e.KeyChar == 'B' || e.KeyChar == 'b')
            {
                // Toggle browser when 'B' is pressed with Shift or Ctrl.
                if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) > 0)
                {
                    Command browserCommand = mApplication.CommandManager.Commands[FreewayInterfaces.Names.Commands.ViewBrowserCommand];
                    if (browserCommand != null)
                    {
                        browserCommand.Execute();
                    }                         
                    // Marked handled and redrawn even when the command is not registered, so the
                    // key press is consumed either way.
                    e.Handled = true;
                    doc.Draw();
                }
            }
            else if (e.KeyChar == 'F' || e.KeyChar == 'f')
            {
                // Toggle favorite folders when 'F' is pressed with Shift or Ctrl.
                if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) > 0)
                {
                    this.BrowserControl.ToggleFavoriteFoldersVisibility();
                    e.Handled = true;
                    doc.Draw();
                }
            }
            
            context.Handled = e.Handled;
        }
        #endregion

        #region Ribbon Events
        /// <summary>
        /// Subscribed and unsubscribed in Begin and End but does no work; ribbon height changes are
        /// handled through the active-tab handler instead.
        /// </summary>
        public void ribbonEvents_OnRibbonSizeChanged(RibbonSizeChangedEventContext context)
        {   
        }

        /// <summary>
        /// Acts only when the ribbon stops being truncated. It moves the assembly tree's top frame
        /// back to its base offset and rebalances the bottom offset. When the top actually moved,
        /// it shifts the assembly tree by that amount and shifts the favorite folders by however
        /// far their own top moved during the assembly update.
        /// </summary>
        public void ribbonEvents_OnRibbonTruncatedChanged(RibbonTruncatedChangedEventContext context)
        {
            if (!context.IsCurrentTruncated)
            {
                // Old offset is the favorites bottom frame top plus the viewport constant,
                // measured from the current top frame; the new one comes from the favorites
                // viewport bottom instead.
                int iOldBottomOffset = this.BrowserControl.FavoriteFolders.BottomFrame.Extents.Top + FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion - this.BrowserControl.AssemblyTree.TopFrameY0 + BrowserTree.msTopFrameYoffset;
                int iNewBottomOffset = this.BrowserControl.FavoriteFolders.ViewportY1 + FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion;
                int liOldTopOffset = this.BrowserControl.AssemblyTree.TopFrameY0;

                // Move the top frame back to the top of the view
                this.BrowserControl.AssemblyTree.TopFrameY0 = BrowserTree.msTopFrameYoffset;
                this.BrowserControl.AssemblyTree.SetTopFramePosition(BrowserTree.msTopFrameX0, this.BrowserControl.AssemblyTree.TopFrameY0);
                this.BrowserControl.AssemblyTree.RebalanceVariableBottomOffset(iOldBottomOffset, iNewBottomOffset);

                // Example: a top frame at 150 returned to a base offset of 10 gives liChanged =
                // -140, so the assembly tree is shifted up by 140.
                int liChanged = this.BrowserControl.AssemblyTree.TopFrameY0 - liOldTopOffset;
                if (liChanged != 0)
                {
                    int iOldFavoriteFoldersTopFrameY0 = this.BrowserControl.FavoriteFolders.TopFrameY0;

                    this.BrowserControl.AssemblyTree.UpdateTreeBoundingBox(liChanged);
                    this.BrowserControl.AssemblyTree.ShiftAndRedraw(liChanged);
                    this.BrowserControl.AssemblyTree.UpdateFramesSlider();

                    // If the favorites top went from 400 to 300 during the assembly update, this
                    // is 100 and the favorites are shifted by -100.
                    int liChangedChanged = iOldFavoriteFoldersTopFrameY0 - this.BrowserControl.FavoriteFolders.TopFrameY0;
                    this.BrowserControl.FavoriteFolders.UpdateTreeBoundingBox(-liChangedChanged);
                    this.BrowserControl.FavoriteFolders.ShiftAndRedraw(-liChangedChanged);
                    this.BrowserControl.FavoriteFolders.UpdateFramesSlider();
                    this.BrowserControl.FavoriteFolders.ResetBrowserDisplayList();

                    this.BrowserControl.AssemblyTree.Document.DrawLater();
                }
            }
        }

        /// <summary>
        /// Acts only when the tree's MDI child is maximized. The ribbon's new height places the top
        /// frame just below the ribbon, and the trees are re-laid out only if that changes the
        /// bottom offset.
        /// </summary>
        public void ribbonEvents_OnRibbonActiveTabChanged(RibbonActiveTabChangedEventContext context)
        {
            FormWindowState lState = this.BrowserControl.AssemblyTree.Window.MDIChild.WindowState;

            if (lState != FormWindowState.Maximized)
                return;
                    
            // The ribbon changed but that's OK, since it doesn't fire a OnSizeChanged event.
            double liCurrentHeight = context.ActualSize.Height ;
		
		    // If nothing is changed for ribbon, no need to do any thing
            if (mOldRibbonHeight == (int)liCurrentHeight)
                return;

            // Make sure the ribbon backsite did changed into new height
            mOldRibbonHeight = (int)liCurrentHeight;
            
            // Before you continue, if the browser panel doesnot fit into the view bottom
            // You need to shrink it and let the card frame handle it.
            int iOldBottomOffset = this.BrowserControl.FavoriteFolders.BottomFrame.Extents.Top + FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion - this.BrowserControl.AssemblyTree.TopFrameY0 + BrowserTree.msTopFrameYoffset;
            
            
            //Change the top frame position
            int aliY1 = (int)context.ActualSize.Height;
            // Example: a ribbon height of 120 and a frame offset of 10 set TopFrameY0 to 130; if
            // it was 110 before, liChanged below is 20.
            int liOldTopOffset = this.BrowserControl.AssemblyTree.TopFrameY0;

            this.BrowserControl.AssemblyTree.TopFrameY0 = aliY1 + BrowserTree.msTopFrameYoffset;
            this.BrowserControl.AssemblyTree.SetTopFramePosition(BrowserTree.msTopFrameX0, this.BrowserControl.AssemblyTree.TopFrameY0);

            // Same formula as the old offset, re-evaluated after the top frame moved; when it
            // comes out unchanged, nothing is shifted or redrawn.
            int iNewBottomOffset = this.BrowserControl.FavoriteFolders.BottomFrame.Extents.Top + FavoriteFolders.msViewportBottmOffsetWithOUTShowMotion - this.BrowserControl.AssemblyTree.TopFrameY0 + BrowserTree.msTopFrameYoffset;
            if (iOldBottomOffset != iNewBottomOffset)
            {
                this.BrowserControl.AssemblyTree.RebalanceVariableBottomOffset(iOldBottomOffset, iNewBottomOffset);

                // Defaults to 0 when there are no favorite folders; it is only read inside the
                // matching null check below.
                int iOldFavoriteFoldersTopFrameY0 = 0;
                if (this.BrowserControl.FavoriteFolders != null)
                {
                    iOldFavoriteFoldersTopFrameY0 = this.BrowserControl.FavoriteFolders.TopFrameY0;
                }

                int liChanged = this.BrowserControl.AssemblyTree.TopFrameY0 - liOldTopOffset;

                //update it on the bounding box
                this.BrowserControl.AssemblyTree.UpdateTreeBoundingBox(liChanged);
                this.BrowserControl.AssemblyTree.ShiftAndRedraw(liChanged);
                this.BrowserControl.AssemblyTree.UpdateFramesSlider();

                if (this.BrowserControl.FavoriteFolders != null)
                {

                    // Shifts the favorites by the amount their top moved while the assembly tree
                    // was updated, negated as in the truncated-change handler.
                    int liChangedChanged = iOldFavoriteFoldersTopFrameY0 - this.BrowserControl.FavoriteFolders.TopFrameY0;
                    this.BrowserControl.FavoriteFolders.UpdateTreeBoundingBox(-liChangedChanged);
                    this.BrowserControl.FavoriteFolders.ShiftAndRedraw(-liChangedChanged);
                    this.BrowserControl.FavoriteFolders.UpdateFramesSlider();
                    this.BrowserControl.FavoriteFolders.ResetBrowserDisplayList();
                } 

                // Queues a redraw instead of drawing immediately, since several shifts have just
                // been applied.
                this.BrowserControl.AssemblyTree.Document.DrawLater();
            }

        }
        #endregion

        /// <summary>
        /// Called from the constructor; not undone by End, so EndListeningToKeyboard must be called
        /// separately to stop key handling.
        /// </summary>
        private void BeginListeningToKeyboard()
        {
            KeyboardEvents keyboardEvents = this.mApplication.EventManager.KeyboardEvents;
            keyboardEvents.OnKeyboardEventKeyPress += KeyboardEvents_OnKeyboardKeyPress;
        }

        /// <summary>
        /// Removes the handler added in the constructor; call it when discarding this object so the
        /// application stops calling into it.
        /// </summary>
        public void EndListeningToKeyboard()
        {
            KeyboardEvents keyboardEvents = this.mApplication.EventManager.KeyboardEvents;
            keyboardEvents.OnKeyboardEventKeyPress -= KeyboardEvents_OnKeyboardKeyPress;
        }

		/// <summary>
		/// Subscribes every handler except the keyboard one. The model window and ribbon event sets
		/// are looked up by name and cast with as. C# event += adds a handler each time, so calling
		/// Begin twice without End would deliver each event twice.
		/// </summary>
		public void Begin ()
		{
			
			ModelWindowEvents modelWindowEvents = this.BrowserControl.AssemblyTree.Application.EventManager["Catalyst-Events-ModelWindow"] as ModelWindowEvents;            
			modelWindowEvents.OnDrawOverlay += ModelWindowEvents_OnDrawOverlay;


			WindowEvents windowEvents = this.BrowserControl.AssemblyTree.Application.EventManager.WindowEvents;            
			windowEvents.OnWindowEventSizeChanged += windowEvents_OnSizeChanged;

            #region Selection Events
			SelectionEvents selectionEvents = this.BrowserControl.AssemblyTree.Application.EventManager.SelectionEvents;
			
			// Clicking on the browser.
			selectionEvents.OnSelectionEventSelectPermitted += selectionEvents_OnSelectionEventSelectPermitted;
			
			// Dragging.
			selectionEvents.OnSelectionEventDragPermitted += selectionEvents_OnSelectionEventDragPermitted;
			selectionEvents.OnSelectionEventDragBegin += selectionEvents_OnSelectionEventDragBegin;
			selectionEvents.OnSelectionEventDragMove += selectionEvents_OnSelectionEventDragMove;
			selectionEvents.OnSelectionEventDragEnd += selectionEvents_OnSelectionEventDragEnd;

            // Clicking away from the browser.
            selectionEvents.OnSelectionEventUnSelectPermitted += selectionEvents_OnSelectionEventUnSelectPermitted;
            selectionEvents.OnSelectionEventQueryMultiselect += selectionEvents_OnSelectionEventQueryMultiselect;
            // The same handler serves select, unselect and select-empty, so any selection change
            // outside the HUD clears the trees' node selection.
            selectionEvents.OnSelectionEventSelect += selectionEvents_OnSelectionEventSelectionChanged;
            selectionEvents.OnSelectionEventUnSelect += selectionEvents_OnSelectionEventSelectionChanged;
            selectionEvents.OnSelectionEventSelectEmpty += selectionEvents_OnSelectionEventSelectionChanged;
            #endregion
			
			#region Mouse Events
			MouseEvents mouseEvents = this.BrowserControl.AssemblyTree.Application.EventManager.MouseEvents;
			
			// Clicking on the browser treenodes.
			mouseEvents.OnMouseEventDown += mouseEvents_OnMouseEventDown;
			mouseEvents.OnMouseEventUp += mouseEvents_OnMouseEventUp;
			mouseEvents.OnMouseEventMove += mouseEvents_OnMouseEventMove;
            mouseEvents.OnMouseEventDoubleClick += mouseEvents_OnMouseEventDoubleClick;
            mouseEvents.OnMouseEventClick += mouseEvents_OnMouseEventClick;
			
			// Tooltip
			mouseEvents.OnMouseEventHoverBegin += mouseEvents_OnMouseHoverBegin;
			mouseEvents.OnMouseEventHoverEnd += mouseEvents_OnMouseHoverEnd;
			
			// Scrolling (mouse wheel)
			mouseEvents.OnMouseEventWheel += mouseEvents_OnMouseWheel;
			#endregion
			
			#region Ribbon events
			RibbonEvents ribbonEvents = this.BrowserControl.AssemblyTree.Application.EventManager["Catalyst-Events-Ribbon"] as RibbonEvents;
			ribbonEvents.OnRibbonSizeChanged += ribbonEvents_OnRibbonSizeChanged;
            ribbonEvents.OnRibbonTruncatedChanged += ribbonEvents_OnRibbonTruncatedChanged;
            ribbonEvents.OnRibbonActiveTabChanged += ribbonEvents_OnRibbonActiveTabChanged;
            #endregion
		}
		
		/// <summary>
		/// Removes exactly the handlers Begin added, looking the named event sets up the same way;
		/// the keyboard handler stays attached.
		/// </summary>
		public void End()
		{
            ModelWindowEvents modelWindowEvents = this.BrowserControl.AssemblyTree.Application.EventManager["Catalyst-Events-ModelWindow"] as ModelWindowEvents;            
            modelWindowEvents.OnDrawOverlay -= ModelWindowEvents_OnDrawOverlay;

            WindowEvents windowEvents = this.BrowserControl.AssemblyTree.Application.EventManager.WindowEvents;            
			windowEvents.OnWindowEventSizeChanged -= windowEvents_OnSizeChanged;
			
			#region Selection Events
			SelectionEvents selectionEvents = this.BrowserControl.AssemblyTree.Application.EventManager.SelectionEvents;
			
			// Clicking on the browser.
			selectionEvents.OnSelectionEventSelectPermitted -= selectionEvents_OnSelectionEventSelectPermitted;
			
			// Dragging.
			selectionEvents.OnSelectionEventDragPermitted -= selectionEvents_OnSelectionEventDragPermitted;
			selectionEvents.OnSelectionEventDragBegin -= selectionEvents_OnSelectionEventDragBegin;
			selectionEvents.OnSelectionEventDragMove -= selectionEvents_OnSelectionEventDragMove;
			selectionEvents.OnSelectionEventDragEnd -= selectionEvents_OnSelectionEventDragEnd;
			
			// Clicking away from the browser.
			selectionEvents.OnSelectionEventUnSelectPermitted -= selectionEvents_OnSelectionEventUnSelectPermitted;
			selectionEvents.OnSelectionEventQueryMultiselect -= selectionEvents_OnSelectionEventQueryMultiselect;
            selectionEvents.OnSelectionEventSelect -= selectionEvents_OnSelectionEventSelectionChanged;
            selectionEvents.OnSelectionEventSelectEmpty -= selectionEvents_OnSelectionEventSelectionChanged;
            selectionEvents.OnSelectionEventUnSelect -= selectionEvents_OnSelectionEventSelectionChanged;
			#endregion

			#region Mouse Events
			MouseEvents mouseEvents = this.BrowserControl.AssemblyTree.Application.EventManager.MouseEvents;
			
			// Clicking on the browser treenodes.
			mouseEvents.OnMouseEventDown -= mouseEvents_OnMouseEventDown;
			mouseEvents.OnMouseEventUp -= mouseEvents_OnMouseEventUp;
			mouseEvents.OnMouseEventMove -= mouseEvents_OnMouseEventMove;
            mouseEvents.OnMouseEventClick -= mouseEvents_OnMouseEventClick;
            mouseEvents.OnMouseEventDoubleClick -= mouseEvents_OnMouseEventDoubleClick;
			
			// Tooltip
			mouseEvents.OnMouseEventHoverBegin -= mouseEvents_OnMouseHoverBegin;
			mouseEvents.OnMouseEventHoverEnd -= mouseEvents_OnMouseHoverEnd;
			
			// Scrolling (mouse wheel)
			mouseEvents.OnMouseEventWheel -= mouseEvents_OnMouseWheel;
			#endregion

			#region Ribbon events
			RibbonEvents ribbonEvents = this.BrowserControl.AssemblyTree.Application.EventManager["Catalyst-Events-Ribbon"] as RibbonEvents;
            ribbonEvents.OnRibbonSizeChanged -= ribbonEvents_OnRibbonSizeChanged;
            ribbonEvents.OnRibbonTruncatedChanged -= ribbonEvents_OnRibbonTruncatedChanged;
            ribbonEvents.OnRibbonActiveTabChanged -= ribbonEvents_OnRibbonActiveTabChanged;
			#endregion
		}

        #region Private
        /// <summary>
        /// Listens for selection changes outside the heads-up display
        /// and unselects any nodes that were currently selected in the trees.
        /// </summary>
        /// <param name="context">selection changed event context</param>
        private void selectionEvents_OnSelectionEventSelectionChanged(SelectionEventContext context)
        {
            // Selections whose object is the HUD or one of its items return here and keep the tree
            // selection; anything else, including a null context or an empty selection, falls
            // through and clears it.
            if (context != null && context.Selection != null && context.Selection.PathedObject != null)
            {//1. if the client doesn't explicitly select the hud (don't access the Hud's Object) , we should automatically restore the HUD.
                if (context.Selection.PathedObject.Object is HeadsUpDisplay ||
                    context.Selection.PathedObject.Object is HeadsUpDisplayItem)
                {
                    return;
                }
            
            }

            #region Unhighlight browser node

            // Display lists are rebuilt only when some node was selected, so routine selection
            // events elsewhere do not redraw the trees; both trees are cleared together even if
            // only one had a selection.
            if (this.BrowserControl.AssemblyTree.ChildSelectedNodes.Count > 0
                || this.BrowserControl.FavoriteFolders.ChildSelectedNodes.Count > 0)
            {
                this.BrowserControl.AssemblyTree.ChildSelectedNodes.Clear();
                this.BrowserControl.AssemblyTree.ResetBrowserDisplayList();

                this.BrowserControl.FavoriteFolders.ChildSelectedNodes.Clear();
                this.BrowserControl.FavoriteFolders.ResetBrowserDisplayList();
            }

            #endregion
        }
        #endregion

    }
}
