/*
 * Extends the overlay glyph so that a click on its own handle item, or on an item of its own
 * flyout menu, is caught before the host selects it and is raised as a custom selection event
 * carrying parent and child identifiers. Setting Active to true subscribes to the application's
 * key-down and select-permitted events, and setting it to false unsubscribes, so those handlers
 * run only while the glyph is active. Static helpers swap the handle images to suit a capsule
 * position and turn a point near the window's far edges into a 3D position. An instance helper
 * offsets the glyph's screen position by one image size. A derived glyph paints a background cap
 * and a state icon over the base drawing.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Components.OverlayControls.Glyph;

using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls
{
    public class FreewayGlyph : Autodesk.Catalyst.Components.OverlayControls.Glyph.Glyph
    {
        /// <summary>
        /// Backing delegate for OnGlyphSelectionEvent. It is null until a handler is added, and
        /// Delegate.Remove sets it back to null once the last handler is removed.
        /// </summary>
        private FreewayGlyphEventContextHandler mOnGlyphSelectionEvent;
        public event FreewayGlyphEventContextHandler OnGlyphSelectionEvent
        {
            add { mOnGlyphSelectionEvent = (FreewayGlyphEventContextHandler)Delegate.Combine(mOnGlyphSelectionEvent, value); }
            remove { mOnGlyphSelectionEvent = (FreewayGlyphEventContextHandler)Delegate.Remove(mOnGlyphSelectionEvent, value); }
        }

        /// <summary>
        /// Both constructors only forward to the base glyph. No event subscriptions are made here;
        /// they wait until Active becomes true.
        /// </summary>
        public FreewayGlyph(Application applicaion, FreewayGlyphStruct glyphStruct)
            : base(applicaion, glyphStruct)
        {
        }

        public FreewayGlyph(Autodesk.Catalyst.Components.Framework.Objects.Application applicaion, GlyphStruct glyphStruct)
            : base(applicaion, glyphStruct)
        {
        }

        /// <summary>
        /// Add events handlers
        /// </summary>
        private void Advise()
        {
            // Called only from the Active setter when the glyph turns active, so each subscription
            // is paired with one UnAdvise call on deactivation.
            KeyboardEvents keyboardEvents = this.Application.EventManager.KeyboardEvents;
            keyboardEvents.OnKeyboardEventKeyDown += new KeyboardEventContextHandler(keyboardEvents_OnKeyboardEventKeyDown);

            SelectionEvents selectionEvents = this.Application.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelectPermitted += new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventSelectPermitted);
        }

        /// <summary>
        /// Remove event handlers
        /// </summary>
        private void UnAdvise()
        {
            KeyboardEvents keyboardEvents = this.Application.EventManager.KeyboardEvents;
            // Removing with a fresh delegate instance still detaches the handler added in Advise,
            // because delegates compare equal by target and method.
            keyboardEvents.OnKeyboardEventKeyDown -= new KeyboardEventContextHandler(keyboardEvents_OnKeyboardEventKeyDown);

            SelectionEvents selectionEvents = this.Application.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelectPermitted -= new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventSelectPermitted);
        }

        /// <summary>
        /// Empty hook that is subscribed while the glyph is active. Subclasses override it to react
        /// to key presses.
        /// </summary>
        protected virtual void keyboardEvents_OnKeyboardEventKeyDown(KeyboardEventContext context)
        {
        }

        /// <summary>
        /// GlyphItem and GlyphFlyoutMenuItem specific selection check
        /// </summary>
        /// <param name="context"></param>
        private void SelectionEvents_OnSelectionEventSelectPermitted(SelectionEventQueryContext context)
        {
            // Only the handle item owned by this glyph is intercepted. Handle items of other
            // glyphs fall through and keep the host's own permission decision.
            if (context.Selection.PathedObject.Object is GlyphItem
                && context.Selection.PathedObject.Object == mGlyphHdlItem)
            {
                // Vetoing the host selection means the click is reported only through SelectItem,
                // not as an ordinary selection.
                context.IsPermitted = false;
                GlyphItem selectedGlyphItem = context.Selection.PathedObject.Object as GlyphItem;

                SelectItem(selectedGlyphItem);
            }
            else if ( context.Selection.PathedObject.Object is GlyphFlyoutMenuItem)
            {
                // Every flyout menu item is vetoed, even one from another glyph's menu, but only
                // items of this glyph's own menu are passed on to SelectItem.
                context.IsPermitted = false;
                GlyphFlyoutMenuItem selectedFOutMenuItem = context.Selection.PathedObject.Object as GlyphFlyoutMenuItem;

                if (selectedFOutMenuItem.HeadsUpDisplay as GlyphFlyoutMenu == mGlyphFlyoutMenu)
                {
                    SelectItem(selectedFOutMenuItem);
                }
            }
        }

        /// <summary>
        /// Turns a hit item into identifiers. A handle item gives its UniqueIdentifier as the
        /// parent and an empty child. A flyout item gives its menu's ParentGlyphID as the parent
        /// and its own UniqueIdentifier as the child. For example, picking item "B" in a menu whose
        /// ParentGlyphID is "A" raises the event with parent "A" and child "B". Any other item type
        /// raises the event with both identifiers empty.
        /// </summary>
        protected virtual void SelectItem(HeadsUpDisplayItem hitItem)
        {
            if (hitItem == null)
            {
                return;
            }

            // PopGlyphSelectionMode is called before the event is raised, so whatever it changes
            // is already in place when the handlers run.
            PopGlyphSelectionMode();

            string parentGlyphId = string.Empty;
            string childGlyphId = string.Empty;

            if (hitItem is GlyphItem)
            {
                parentGlyphId = (hitItem as GlyphItem).UniqueIdentifier;
            }
            else if (hitItem is GlyphFlyoutMenuItem)
            {
                GlyphFlyoutMenu highlightedGlyphMenu = hitItem.HeadsUpDisplay as GlyphFlyoutMenu;
                // A flyout item whose HeadsUpDisplay is not a GlyphFlyoutMenu keeps an empty
                // parent identifier but still reports its own child identifier.
                if (highlightedGlyphMenu != null)
                {
                    parentGlyphId = highlightedGlyphMenu.ParentGlyphID;
                }
                childGlyphId = (hitItem as GlyphFlyoutMenuItem).UniqueIdentifier;
            }

            // Raise the custom event.
            FreewayGlyphEventContext glyphSelectionContext = new FreewayGlyphEventContext(mApplication, mApplication.ActiveDocument, this, parentGlyphId, childGlyphId);
            // Handlers run synchronously. An exception thrown by one stops the remaining handlers
            // and also skips hiding the menu below.
            FireGlyphSelectionEvent(glyphSelectionContext);

            // The menu is hidden only after the handlers have run, and only when the hit item's
            // display is this glyph's own flyout menu.
            if ((hitItem.HeadsUpDisplay as GlyphFlyoutMenu) == mGlyphFlyoutMenu)
            {
                HideFlyoutMenu();
            }
        }

        private void FireGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            // The null check skips raising the event when no handler is attached.
            if (mOnGlyphSelectionEvent != null)
            {
                mOnGlyphSelectionEvent(context);
            }
        }

        /// <summary>
        /// The setter compares with the current value before assigning. Repeated sets of the same
        /// value therefore neither subscribe twice nor try to remove handlers that were never
        /// added.
        /// </summary>
        public override bool Active
        {
            get
            {
                return base.Active;
            }
            set
            {
                if (this.Active != value)
                {
                    base.Active = value;

                    // Reads Active back after the assignment, so the subscriptions follow the
                    // state the base actually took.
                    if(this.Active)
                    {
                        Advise();
                    }
                    else
                    {
                        UnAdvise();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the left, center, right or single handle image pair for the glyph's place in a
        /// capsule. It applies that pair both to the handle item and to the glyph's own images. A
        /// null glyph, or any other position, changes nothing.
        /// </summary>
        public static void UpdateBackgroundImages(FreewayGlyph glyph, GlyphPositionEnum posEnum)
        {
            if (glyph == null)
            {
                return;
            }

            if (posEnum == GlyphPositionEnum.eLeftInCapsule)
            {
                glyph.GlyphHdlItem.ImageDefault = Plugin.Statics.GlyphLeftHdlDefault;
                glyph.GlyphHdlItem.ImageForHighlight = Plugin.Statics.GlyphLeftHdlHighlight;
                glyph.SetImages(Plugin.Statics.GlyphLeftHdlDefault, Plugin.Statics.GlyphLeftHdlHighlight);
            }
            else if (posEnum == GlyphPositionEnum.eCenterInCapsule)
            {
                glyph.GlyphHdlItem.ImageDefault = Plugin.Statics.GlyphCenterHdlDefault;
                glyph.GlyphHdlItem.ImageForHighlight = Plugin.Statics.GlyphCenterHdlHighlight;
                glyph.SetImages(Plugin.Statics.GlyphCenterHdlDefault, Plugin.Statics.GlyphCenterHdlHighlight);
            }
            else if (posEnum == GlyphPositionEnum.eRightInCapsule)
            {
                glyph.GlyphHdlItem.ImageDefault = Plugin.Statics.GlyphRightHdlDefault;
                glyph.GlyphHdlItem.ImageForHighlight = Plugin.Statics.GlyphRightHdlHighlight;
                glyph.SetImages(Plugin.Statics.GlyphRightHdlDefault, Plugin.Statics.GlyphRightHdlHighlight);
            }
            else if (posEnum == GlyphPositionEnum.eSingle)
            {
                glyph.GlyphHdlItem.ImageDefault = Plugin.Statics.GlyphHdlDefault;
                glyph.GlyphHdlItem.ImageForHighlight = Plugin.Statics.GlyphHdlHighlight;
                glyph.SetImages(Plugin.Statics.GlyphHdlDefault, Plugin.Statics.GlyphHdlHighlight);
            }
        }

        /// <summary>
        /// Looks up the flyout item matching selectedOption and copies its look onto the glyph: its
        /// Icon when it has one, otherwise its default and highlight handle images. If no item
        /// matches, the glyph is left unchanged and no redraw is requested.
        /// </summary>
        public virtual void RefreshGlyphIconImages(string selectedOption)
        {
            // mGlyphFlyoutMenu is used without a check, so the flyout menu must exist before this
            // is called.
            GlyphFlyoutMenuItem selectedMenuItem = mGlyphFlyoutMenu.SelectFOutItem(selectedOption);
            if (selectedMenuItem == null)
            {
                return;
            }

            if (selectedMenuItem.Icon != null)
            {
                this.Icon = selectedMenuItem.Icon;
            }
            else
            {
                this.GlyphHdlItem.ImageForHighlight = selectedMenuItem.HdlHighlightImg;
                this.GlyphHdlItem.ImageDefault = selectedMenuItem.HdlDefaultImg;
                this.SetImages(selectedMenuItem.HdlDefaultImg, selectedMenuItem.HdlHighlightImg);
            }
            this.Invalidate();
            // The glyph is invalidated first so that the deferred redraw of the active document
            // picks up the new images.
            mApplication.ActiveDocument.DrawLater();
        }

        /// <summary>
        /// Offsets GlyphScreenPosition by one ImageForRegions height up or down, or one width left
        /// or right. For example, at (100, 50) with a 24 by 16 image, ePlaceOnTop gives (100, 34)
        /// and ePlaceOnRight gives (124, 50). Any other placement returns the position unchanged.
        /// </summary>
        public System.Drawing.Point GetScreenPlacementPosition(GlyphPlacement placement)
        {
            System.Drawing.Point glyphPos = this.GlyphScreenPosition;
            System.Drawing.Point placementPosition = new System.Drawing.Point(glyphPos.X, glyphPos.Y);

            if (placement == GlyphPlacement.ePlaceOnTop)
            {
                placementPosition = new System.Drawing.Point(glyphPos.X, glyphPos.Y - this.ImageForRegions.Size.Height);
            }
            else if (placement == GlyphPlacement.ePlaceOnBottom)
            {
                placementPosition = new System.Drawing.Point(glyphPos.X, glyphPos.Y + this.ImageForRegions.Size.Height);
            }
            else if (placement == GlyphPlacement.ePlaceOnLeft)
            {
                placementPosition = new System.Drawing.Point(glyphPos.X - this.ImageForRegions.Size.Width, glyphPos.Y);
            }
            else if (placement == GlyphPlacement.ePlaceOnRight)
            {
                placementPosition = new System.Drawing.Point(glyphPos.X + this.ImageForRegions.Size.Width, glyphPos.Y);
            }

            return placementPosition;
        }

        /// <summary>
        /// The Default position for in 3d to show glyph. 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static Point3d GetGlyphDefaultVisiblePosition(Document doc)
        {
            // Stays at the default Point3d when the window is not a ModelWindow, because only that
            // type is used here to convert device points to world points.
            Point3d pos3d = new Point3d();
            Window win = doc.DefaultWindow;
            Size winSize = win.Size;

            int pnlWidth = 325;
            int pnlHeight = 175;

            // Subtracts the fixed 325 and 175 from the window's width and height. A 1000 by 800
            // window gives the device point (675, 625) before conversion. A window narrower than
            // 325 gives a negative x.
            Point2d pos2d = new Point2d(winSize.Width - pnlWidth, winSize.Height - pnlHeight);
            if (win is ModelWindow)
            {
                pos3d = (win as ModelWindow).DeviceToWorld(pos2d);
            }

            return pos3d;
        }
    }

    /// <summary>
    /// Glyph that shows the input state of a selection command. SetSelStateStatus chooses an OK or
    /// question-mark icon and decides whether to show a background cap, and GetDrawDisplayList
    /// paints both over the base glyph.
    /// </summary>
    public class FreewaySelCmdStateGlyph : FreewayGlyph
    {
        /// <summary>
        /// Starts with the cap shown and the question-mark icon, the same state that
        /// SetSelStateStatus(false, false) produces.
        /// </summary>
        private Bitmap mCapImage = FreewayResource.SelGlyphBkgCap;
        protected Bitmap mGlyphIcon = FreewayResource.Q_Mark;

        public FreewaySelCmdStateGlyph(Autodesk.Catalyst.Components.Framework.Objects.Application applicaion, FreewayGlyphStruct glyphStruct)
            : base(applicaion, glyphStruct)
        {
        }

        public FreewaySelCmdStateGlyph(Autodesk.Catalyst.Components.Framework.Objects.Application applicaion, GlyphStruct glyphStruct)
            : base(applicaion, glyphStruct)
        {
        }

        /// <summary>
        /// In both branches the icon depends only on bInputSatisfied: OK when it is satisfied,
        /// question mark otherwise. bStateActive decides only the cap, which is hidden while the
        /// state is active and shown otherwise.
        /// </summary>
        public void SetSelStateStatus(bool bInputSatisfied, bool bStateActive)
        {
            if (bStateActive)
			{
                if (bInputSatisfied)
				{
                    mGlyphIcon = FreewayResource.OK;
                }
				else
				{
                    mGlyphIcon = FreewayResource.Q_Mark;
                }

                // A null cap makes GetDrawDisplayList skip the background sprite.
                mCapImage = null;
            }
			else
			{
                if (bInputSatisfied)
				{
                    mGlyphIcon = FreewayResource.OK;
                }
				else
				{
                    mGlyphIcon = FreewayResource.Q_Mark;
                }

                mCapImage = FreewayResource.SelGlyphBkgCap;
            }

            // Marks the glyph dirty, then draws the document immediately, unlike
            // RefreshGlyphIconImages which defers with DrawLater.
            this.Invalidate();
            mApplication.ActiveDocument.Draw();
        }

        /// <summary>
        /// Adds sprites to the list returned by the base, and draws that list after each addition.
        /// With a null context nothing is added and the base list is returned as it is.
        /// </summary>
        protected override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            DisplayList renderResults = base.GetDrawDisplayList(modelDrawContext);
            
            if (modelDrawContext != null)
            {
                {
                    // draw the glyph background image
                    if (mCapImage != null)
                    {
                        ImageSprite imageSurface = new ImageSprite((IStorageProvider)GlobalStorageProvider.Instance, mCapImage);

                        System.Drawing.Point imgPos = this.Bounds.Location;
                        // The cap is placed at the glyph's top-left corner at its bitmap's own
                        // size, not stretched to the glyph bounds.
                        imageSurface.Extents = new Rectangle(imgPos, mCapImage.Size);

                        DisplayListItem imageSurfaceItem = new DisplayListItem(imageSurface);
                        // The sprite takes the glyph's own attributes, so it renders with the same
                        // settings as the glyph.
                        imageSurfaceItem.Attributes = this.GetAttributes();
                        renderResults.Add(imageSurfaceItem);
                        modelDrawContext.Draw(renderResults);
                    }

                    // draw the glyph icon to indicate state
                    if (mGlyphIcon != null)
                    {
                        ImageSprite imageSurface = new ImageSprite((IStorageProvider)GlobalStorageProvider.Instance, mGlyphIcon);

                        System.Drawing.Point imgPos = this.Bounds.Location;
                        // Centres the icon horizontally using integer division. A 40-wide glyph
                        // with a 16-wide icon gives xPos 12.
                        int xPos = (int)((this.Bounds.Width - mGlyphIcon.Size.Width) / 2);
                        // Takes Bounds.Height minus the icon width, times 0.95, truncated by the
                        // int cast. A 40-high glyph with a 16-wide icon gives 24 times 0.95, which
                        // is 22.8, so yPos is 22.
                        int yPos = (int)((this.Bounds.Height - mGlyphIcon.Size.Width) * 0.95);
                        imgPos.Offset(xPos, yPos);
                        imageSurface.Extents = new Rectangle(imgPos, mGlyphIcon.Size);

                        DisplayListItem imageSurfaceItem = new DisplayListItem(imageSurface);
                        imageSurfaceItem.Attributes = this.GetAttributes();
                        renderResults.Add(imageSurfaceItem);
                        modelDrawContext.Draw(renderResults);
                    }
                }
            } 

            return renderResults;
        }
    }
}
