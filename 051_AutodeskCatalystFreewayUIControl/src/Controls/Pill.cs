/*
 * Provides an abstract heads-up menu that appears next to the cursor in a 3D model sheet and draws
 * all of its items as one composite "pill" bitmap, with an optional close button at the right end.
 * Update builds the idle, region and per-item hover bitmaps from the visible PillItem entries. It
 * picks left, center or right pieces by slot position and picks select or idle art by each item's
 * Active flag. UpdateCloseBtn then widens or narrows those bitmaps by one close-button strip. Show
 * composes the pill on first use, places it at the cursor, registers it with the window and
 * subscribes to selection events, and Hide undoes each of those steps. Hit testing reads the pixel
 * under the point from the region bitmap and matches it to an item's RegionColor, and a pick is
 * turned into OnSlotActivated or OnClosed while the model selection is cancelled.
 */
using System;
using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Behaviors;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;


namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    /// Subclasses supply AddItem; the base class holds the composition state that Compose, Update,
    /// UpdateCloseBtn and Show share.
    /// </summary>
    public abstract class Pill : 
        GraphicalMenu, Behaviors.ITemporaryHide
    {
        /// <summary>
        /// Set only by Show once the pill is attached to a 3D sheet's window and cleared by Hide;
        /// IsShowing reports this flag rather than any base-class state.
        /// </summary>
        private bool mIsShowing;
        /// <summary>
        /// Records whether the close strip is currently part of the images. UpdateCloseBtn adds or
        /// removes the strip relative to the current bitmaps, so this value must flip only on a
        /// real change.
        /// </summary>
        private bool mShowCloseBtn;
        /// <summary>
        /// Becomes true after Compose runs with at least one item. Show composes only while it is
        /// false, and UpdateCloseBtn does nothing until it is true.
        /// </summary>
        protected bool mComposed;
        /// <summary>
        /// Recreated on every Compose with the close id. Show appends it to Items before composing,
        /// so from then on Items holds one entry that is not a PillItem.
        /// </summary>
        private GraphicalMenuIdItem mCloseBtn;
        /// <summary>
        /// Offsets from the cursor, used by Show to place the pill and passed to the hover behavior
        /// in Compose.
        /// </summary>
        protected int mShiftX;
        protected int mShiftY;

        #region Events

        /// <summary>
        /// Handlers receive the pill itself for OnClosed and the affected PillItem for the two slot
        /// events.
        /// </summary>
        public delegate void PillEventHandler(object sender);

        public event PillEventHandler OnClosed;
        public event PillEventHandler OnSlotActivated;
        public event PillEventHandler OnSlotHighlighted;

        #endregion

        /// <summary>
        /// The stored application is what Advise and UnAdvise use to reach the selection events.
        /// </summary>
        public Pill(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
            mApplication = application;
        }

        public bool ShowCloseBtn
        {
            get { return mShowCloseBtn; }
            set
            {
                // The change check matters because UpdateCloseBtn adds or crops one close strip on
                // whatever images are current. Running it again for the same value would add or
                // crop a second strip.
                if (mShowCloseBtn != value)
                {
                    mShowCloseBtn = value;
                    UpdateCloseBtn();
                    // Redraws only while the pill is attached to a document; Show sets Document
                    // and Hide clears it.
                    if (Document != null)
                        Document.Draw();
                }
            }
        }

        /// <summary>
        /// The Visible check inherited from base class is for overall visibility of 
        /// the control; This check is for the pill control as whole only from draw
        /// alone,
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// This checks whether the control should be displayed or not
        /// </summary>
        public bool IsDisplayAllowed
        {
            get
            {
                return AllowDisplay();
            }
        }

        /// <summary>
        /// To allow overridding of display based on certain conditions
        /// </summary>
        public virtual bool AllowDisplay()
        {
            // The default always allows display; subclasses override this to add conditions that
            // IsDisplayAllowed then reports.
            return true;
        }

        /// <summary>
        /// The default permits hiding; subclasses may override this to refuse it.
        /// </summary>
        public virtual bool AllowHide()
        {
            return true;
        }

        #region Highlight Pill Related

        /// <summary>
        /// Sets Active on the first item whose Id matches, and the search stops at that item even
        /// when it is not a PillItem. Every entry in Items is cast to GraphicalMenuIdItem, so an
        /// item of any other type throws. Nothing is redrawn here: Update chooses select or idle
        /// art from Active, so the change appears only after Update rebuilds the images.
        /// </summary>
        public void ActivateItem(string itemId)
        {
            if (Items != null && Items.Count > 0)
            {
                foreach (GraphicalMenuItem item in Items)
                {
                    GraphicalMenuIdItem gmItem = (GraphicalMenuIdItem)item;

                    if (gmItem.Id == itemId)
                    {
                        PillItem pillItem = gmItem as PillItem;
                        if (pillItem == null)
                            break;
                        pillItem.Active = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ActivateItem but clears Active, with the same cast rule, the same
        /// stop-at-first-match search and the same need for a later Update.
        /// </summary>
        public void DeActivateItem(string itemId)
        {
            if (Items != null && Items.Count > 0)
            {
                foreach (GraphicalMenuItem item in Items)
                {
                    GraphicalMenuIdItem gmItem = (GraphicalMenuIdItem)item;

                    if (gmItem.Id == itemId)
                    {
                        PillItem pillItem = gmItem as PillItem;
                        if (pillItem == null)
                            break;
                        pillItem.Active = false;
                        break;
                    }
                }
            }
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Subscribes to the selection and preselection queries. Show calls this only after the
        /// pill becomes showing and Hide calls UnAdvise, so each showing period holds exactly one
        /// pair of handlers.
        /// </summary>
        protected virtual void Advise()
        {
            SelectionEvents selEvents =
                mApplication.EventManager.SelectionEvents;
                selEvents.OnSelectionEventSelectPermitted 
                    += selEvents_OnSelectionEventSelectPermitted;
                selEvents.OnSelectionEventPreSelectPermitted 
                    += selEvents_OnSelectionEventPreSelectPermitted;
        }

        /// <summary>
        /// Must remove exactly the handlers Advise added; otherwise the pill would keep reacting to
        /// selection after it is hidden.
        /// </summary>
        protected virtual void UnAdvise()
        {
            SelectionEvents selEvents =
                mApplication.EventManager.SelectionEvents;
                selEvents.OnSelectionEventSelectPermitted 
                    -= selEvents_OnSelectionEventSelectPermitted;
                selEvents.OnSelectionEventPreSelectPermitted 
                    -= selEvents_OnSelectionEventPreSelectPermitted;
        }

        /// <summary>
        /// Runs on hover preselection. It raises OnSlotHighlighted only while the pill is showing
        /// and the hovered object is a PillItem, and it leaves the preselection query itself
        /// unchanged.
        /// </summary>
        private void selEvents_OnSelectionEventPreSelectPermitted(
            SelectionEventQueryContext context)
        {
            if (context == null)
                return;
            if (!(IsShowing() && context.Selection != null && 
                context.Selection.PathedObject != null && 
                context.Selection.PathedObject.Object is PillItem))
                return;

            PillItem pillItem = 
                context.Selection.PathedObject.Object as PillItem;
            FireSlotHighlighted(pillItem);
        }

        /// <summary>
        /// Hook that runs after OnSlotActivated when a pill item is picked; the base version does
        /// nothing.
        /// </summary>
        protected virtual void SelectPillItem(PillItem pillItem)
        { }

        /// <summary>
        /// Might be simpler if we override the client code (like before)
        /// when there is no externally defined functionality to call
        /// </summary>
        /// <param name="context"></param>
        protected virtual void selEvents_OnSelectionEventSelectPermitted(
            SelectionEventQueryContext context)
        {
            if (context == null)
                return;
            if (context.Selection == null || context.Selection.PathedObject == null)
                return;
            
            // A picked pill item first raises OnSlotActivated and then the SelectPillItem hook.
            // Afterwards the model selection is refused and the query is marked handled, so
            // nothing else acts on the click.
            if (context.Selection.PathedObject.Object as PillItem != null)
            {
                PillItem pillItem = 
                    context.Selection.PathedObject.Object as PillItem;
                FireSlotActivated(pillItem);
                SelectPillItem(pillItem);

                // This prevents the selection to happen
                context.IsPermitted = false;
                context.Handled = true;
            }
            else if (
                context.Selection.PathedObject.Object as 
                GraphicalMenuIdItem != null &&
                (context.Selection.PathedObject.Object as 
                GraphicalMenuIdItem).Id == UiNames.PillClose)
            {
                // Hide runs before OnClosed, so listeners already see the pill detached,
                // unsubscribed and no longer showing.
                Hide();
                FireClosed(this);

                // This prevents the selection to happen
                context.IsPermitted = false;
                context.Handled = true;
            }
        }

        /// <summary>
        /// Each Fire method raises its event only when at least one handler is attached, so raising
        /// with no subscribers does nothing.
        /// </summary>
        private void FireClosed(object sender)
        {
            if (OnClosed != null)
                OnClosed(sender);
        }
        private void FireSlotActivated(object sender)
        {
            if (OnSlotActivated != null)
                OnSlotActivated(sender);
        }

        private void FireSlotHighlighted(object sender)
        {
            if (OnSlotHighlighted != null)
                OnSlotHighlighted(sender);
        }

        #endregion

        /// <summary>
        /// Subclasses decide how an item joins Items; Update, Show and GetHitItem all read the
        /// resulting list.
        /// </summary>
        public abstract void AddItem(PillItem item);

        /// <summary>
        /// Rebuilds the close button and renders the item images through Update when items exist.
        /// It then installs a new hover behavior before the base composition runs. With an empty
        /// list Update is skipped and mComposed stays false, so Show will compose again later.
        /// </summary>
        protected override void Compose()
        {
            mCloseBtn = 
                new GraphicalMenuIdItem(this, UiNames.PillClose);
            // GetHitItem compares this color with the pixel under the cursor. It therefore has to
            // differ from every RegionColor that Update gives pill items, and it must match the
            // close strip painted from Pill_Close_Region.
            mCloseBtn.RegionColor = System.Drawing.Color.FromArgb(255, 255, 0);
            if (Items != null && Items.Count > 0)
                Update();

            int itemWidth = 36;
            Behavior = 
                new ShowOnCursorHoverBehavior(
                    this, mShiftX, mShiftY, itemWidth);
            base.Compose();

            // If the pill contains more than one item
            // a special bitmap should be composed
            // The pill items array changes everytime there is an update
            // to the pill ( say when the Items got updated )
            if (Items.Count > 0)
                mComposed = true;
        }

        /// <summary>
        /// Returns the number of visible pill item
        /// </summary>
        protected int GetVisiblePillItemCount()
        {
            // Counts only visible PillItem entries, so the close button and hidden items never
            // take a slot. This count decides between the single-piece layout and the
            // left/center/right layout.
            int count = Items.Count;
            int visibleCount = 0;
            for (int i = 0; i < count; i++)
            {
                PillItem pillItem = Items.ElementAt(i) as PillItem;
                if (pillItem != null && pillItem.Visible)
                    visibleCount++;
            }
            return visibleCount;
        }

        /// <summary>
        /// Rebuilds the default, region and hover bitmaps from the visible pill items and resizes
        /// Bounds to the new default image; with no items nothing changes. The images it produces
        /// lack the close strip, so it adds the strip back at the end when ShowCloseBtn is on.
        /// </summary>
        public virtual void Update()
        {
            if (Items != null && Items.Count > 0)
            {
                int visiblePillItems = GetVisiblePillItemCount();

                // Perform the design update
                // The background is changed to different design
                // depending on the number of pills ( i.e a set of three for edit pill )
                // There are some changes when just one pill is present
                if (visiblePillItems == 1)
                {
                    Bitmap idleImg = null;
                    Bitmap hoverImg = null;
                    Bitmap regionImg = null;
                    // Picks the first visible PillItem; since the visible count is one, this is
                    // the only candidate.
                    PillItem item = Items.OfType<PillItem>().First(p => p.Visible);
                    
                    // Choose between idle icon and the active icon
                    if (item.Active)
                    {
                        idleImg = new Bitmap(Statics.SM_Full_Select);
                        hoverImg = new Bitmap(Statics.SM_Full_Select_Hover);
                    }
                    else
                    {
                        idleImg = new Bitmap(Statics.SM_Full_Idle);
                        hoverImg = new Bitmap(Statics.SM_Full_Hover);
                    }
                    regionImg = new Bitmap(Statics.SM_Full_Region);
                    Color regionColor = Color.FromArgb(255, 0, 0);

                    // With zero padding the icon is simply centered on the single piece.
                    int idlePaddingFromLeft = 0;
                    Bitmap iconBm = item.Icon;
                    // Add the icon to the bitmap
                    if (iconBm != null)
                    {
                        Graphics idleGraphic = Graphics.FromImage(idleImg);
                        // Icon centering: x uses integer division and y rounds a half away from
                        // zero. For a 40x25 background and a 16x16 icon, x = (40-16)/2 = 12 and y
                        // = round(4.5) = 5.
                        Point ptStart = new Point(
                            idlePaddingFromLeft + 
                            (idleImg.Width - iconBm.Width) / 2,
                            (int)System.Math.Round(
                                ((double)(idleImg.Height - iconBm.Height)
                                / 2.0), System.MidpointRounding.AwayFromZero));
                        Rectangle rect = new Rectangle(ptStart, iconBm.Size);
                        idleGraphic.DrawImage(item.Icon, rect);
                        idleGraphic.Dispose();

                        Graphics hoverGraphics = Graphics.FromImage(hoverImg);
                        hoverGraphics.DrawImage(iconBm, rect);
                        hoverGraphics.Dispose();
                    }

                    // The single item's region color must match the pixels of SM_Full_Region;
                    // otherwise GetHitItem will not find it.
                    item.RegionColor = regionColor;
                    // Set the images on the pillitem
                    if (item.ImageForHighlight != null)
                        item.ImageForHighlight.Dispose();
                    // The item owns its hover image, so the previous one is disposed before the
                    // new one is assigned.
                    item.ImageForHighlight = hoverImg;

                    // Make default image available to be drawn in control
                    // Set the background image as well as graphical icon
                    if (ImageForDefaultState != null)
                        ImageForDefaultState.Dispose();
                    if (ImageForRegions != null)
                        ImageForRegions.Dispose();
                    // The old control bitmaps are disposed first, and SetImages then takes the
                    // freshly drawn region and idle bitmaps.
                    this.SetImages(regionImg, idleImg);
                }
                // TO append group of items, all should be set with proper one
                // These items get redrawn on draw
                else
                {
                    // Calculate image size
                    Size size = new 
                        Size(Statics.SM_Left_Select.Width,
                        Statics.SM_Left_Select.Height);
                    // Width is the left piece's width doubled plus one center width per middle
                    // item, so the right end is counted at the left piece's width. With a 40-pixel
                    // end piece, a 30-pixel center piece and four visible items, the width is 80 +
                    // 2*30 = 140.
                    size.Width *= 2; // Left and Right custom
                    // Others take center idle width
                    if (visiblePillItems > 2)
                        size.Width += 
                            (visiblePillItems - 2) * 
                            Statics.SM_Center_Select.Width;

                    Bitmap idleImg = new Bitmap(size.Width, size.Height);
                    Bitmap regionImg = new Bitmap(size.Width, size.Height);
                    Graphics idleGraphic = Graphics.FromImage(idleImg);
                    Graphics regionGraphic = Graphics.FromImage(regionImg);

                    // curPosX is the left edge of the next piece in the composite. curItemCount is
                    // the slot index among visible items only, and it decides between left, center
                    // and right.
                    int curPadding = 0;
                    int curPosX = 0;
                    int curItemCount = 0;

                    foreach (GraphicalMenuItem menuItem in Items)
                    {
                        GraphicalMenuIdItem item = (GraphicalMenuIdItem)menuItem;
                    
                        PillItem pillItem = item as PillItem;
                        if (pillItem == null || !pillItem.Visible)
                            continue;

                        Bitmap idleImgTemp = null; // Idle image
                        Bitmap regionTempImg = null;    // Region image
                        Color regionColor;

                        // Choose which image we will use for the current image
                        // Choose between Left, Right and Center images
                        if (curItemCount == 0)
                        {
                            // Choose between active and inactive idle graphic file
                            if (pillItem.Active)
                                idleImgTemp = new Bitmap(Statics.SM_Left_Select);
                            else
                                idleImgTemp = new Bitmap(Statics.SM_Left_Idle);
                            regionTempImg = new Bitmap(Statics.SM_Left_Region);
                            regionColor = Color.FromArgb(255, 0, 0);
                            
                            // The icon is nudged 4 pixels right in the left piece and 4 pixels
                            // left in the right piece; center icons are not shifted.
                            curPadding = 4;
                        }
                        else if (curItemCount == visiblePillItems-1)
                        {
                            // Choose between active and inactive idle graphic file
                            if (pillItem.Active)
                                idleImgTemp = new Bitmap(Statics.SM_Right_Select);
                            else
                                idleImgTemp = new Bitmap(Statics.SM_Right_Idle);
                            regionTempImg = new Bitmap(Statics.SM_Right_Region);
                            regionColor = Color.FromArgb(0, 255, 0);
                            
                            curPadding = -4;
                        }
                        else // Anything else
                        {
                            // Choose between active and inactive idle graphic file
                            if (pillItem.Active)
                                idleImgTemp = new Bitmap(Statics.SM_Center_Select);
                            else
                                idleImgTemp = new Bitmap(Statics.SM_Center_Idle);
                            regionTempImg = new Bitmap(Statics.SM_Center_Region);
                            // Draw the base of the overall image
                            idleGraphic.DrawImage(idleImgTemp,
                                new Rectangle(new Point(curPosX, 0), idleImgTemp.Size));

                            // Each center slot gets its own color, with the slot index in the blue
                            // channel: slots 1 and 2 get (0,0,1) and (0,0,2). The region piece is
                            // filled with that color so GetHitItem can tell the middle items
                            // apart, and FromArgb rejects values over 255.
                            regionColor = Color.FromArgb(0, 0, curItemCount);
                            SolidBrush regionBrush = new SolidBrush(regionColor);
                            Graphics regionGraph = Graphics.FromImage(regionTempImg);
                            regionGraph.FillRectangle(regionBrush, new Rectangle(new Point(), regionTempImg.Size));

                            regionBrush.Dispose();
                        
                            curPadding = 0; // No offset
                        }

                        // Draw the icon at the center of the region idle image
                        Bitmap iconBm = pillItem.Icon;

                        // Add the icon to the bitmap
                        if (iconBm != null)
                        {
                            // The icon is drawn onto the piece before the piece is copied into the
                            // composite. It uses the same centering as the single case plus the
                            // end padding: a 40-wide left piece with a 16-wide icon gives x = 4 +
                            // 12 = 16.
                            Graphics idleIconGraph = Graphics.FromImage(idleImgTemp);
                            Point ptStart = new Point(
                                curPadding + 
                                (idleImgTemp.Width - iconBm.Width)/2,
                                (int)System.Math.Round(
                                    ((double)(idleImgTemp.Height - iconBm.Height)
                                    /2.0), System.MidpointRounding.AwayFromZero));
                            Rectangle rect = new Rectangle(ptStart, iconBm.Size);
                            idleIconGraph.DrawImage(iconBm, rect);
                            idleIconGraph.Dispose();
                        }

                        // Draw the basic information first
                        idleGraphic.DrawImage(
                            idleImgTemp, 
                            new Rectangle(new Point(curPosX, 0), idleImgTemp.Size));
                        regionGraphic.DrawImage(
                            regionTempImg, 
                            new Rectangle(new Point(curPosX, 0), regionTempImg.Size));

                        // Update check information according to the values we know
                        pillItem.RegionColor = regionColor;
                        
                        // Adjust current width by idle image's width value for next draw
                        curPosX += idleImgTemp.Width;

                        // The per-slot pieces are temporary copies and are released once they are
                        // copied into the composite.
                        idleImgTemp.Dispose();
                        regionTempImg.Dispose();

                        curItemCount++;
                    }

                    // Set default image and region image information
                    if (this.ImageForDefaultState != null)
                        ImageForDefaultState.Dispose();
                    // The previous control bitmaps are released before SetImages installs the new
                    // composites.
                    if (this.ImageForRegions != null)
                        ImageForRegions.Dispose();

                    // Draw final image for idle and region
                    idleGraphic.Dispose();
                    regionGraphic.Dispose();
                    // Update the image for the control
                    this.SetImages(regionImg, idleImg);

                    // From here we will change the highlight image

                    // Reset all values to compose highlight images
                    curPosX = 0;
                    // A second pass builds each visible item's hover image as a full copy of the
                    // new idle composite with only that item's slot redrawn in hover art. Hovering
                    // therefore lights one segment while the rest stay idle.
                    curItemCount = 0;
                    // Go according to the items sequence
                    foreach (GraphicalMenuItem menuItem in Items)
                    {
                        GraphicalMenuIdItem item = (GraphicalMenuIdItem)menuItem;

                        PillItem pillItem = item as PillItem;
                        if (pillItem == null || !pillItem.Visible)
                            continue;
                        
                        // Each hover bitmap spans the whole pill and matches the default image
                        // size.
                        Bitmap bmHighLight = new Bitmap(size.Width, size.Height);
                        Graphics highlightGraphics = Graphics.FromImage(bmHighLight);
                        
                        // Draw the base first
                        highlightGraphics.DrawImage(idleImg, new Rectangle(new Point(0,0), idleImg.Size));

                        // Get Relevant Images
                        Bitmap tempHoverImg = null;
                        // This pass uses the same slot rules and padding as the idle pass, so each
                        // hover piece and its icon land exactly over the idle piece.
                        if (curItemCount == 0)
                        {
                            // Choose between active and inactive idle graphic file
                            if (pillItem.Active)
                                tempHoverImg = 
                                    new Bitmap(Statics.SM_Left_Select_Hover);
                            else
                                tempHoverImg = new Bitmap(Statics.SM_Left_Hover);
                            curPadding = 4;
                        }
                        else if (curItemCount == visiblePillItems - 1)
                        {
                            // Choose between active and inactive idle graphic file
                            if (pillItem.Active)
                                tempHoverImg = new Bitmap(Statics.SM_Right_Select_Hover);
                            else
                                tempHoverImg = new Bitmap(Statics.SM_Right_Hover);
                            curPadding = -4;
                        }
                        else // Anything else
                        {
                            // Choose between active and inactive idle graphic file
                            if (pillItem.Active)
                                tempHoverImg = new Bitmap(Statics.SM_Center_Select_Hover);
                            else
                                tempHoverImg = new Bitmap(Statics.SM_Center_Hover);
                            curPadding = 0; // No offset
                        }

                        //Draw the icon at the center of the region idle image
                        Bitmap iconBm = pillItem.Icon;

                        // Add the icon to the bitmap
                        if (iconBm != null)
                        {
                            Graphics tempHoverGraph = Graphics.FromImage(tempHoverImg);
                            Point ptStart = new Point(
                                curPadding + 
                                (tempHoverImg.Width - iconBm.Width) / 2,
                                (int)System.Math.Round(
                                    ((double)(tempHoverImg.Height - iconBm.Height)
                                    / 2.0), System.MidpointRounding.AwayFromZero));
                            Rectangle rect = new Rectangle(ptStart, iconBm.Size);
                            tempHoverGraph.DrawImage(iconBm, rect);
                            tempHoverGraph.Dispose();
                        }

                        // Draw the base information first
                        highlightGraphics.DrawImage(
                            tempHoverImg, 
                            new Rectangle(new Point(curPosX, 0), tempHoverImg.Size));

                        // Adjust current width by idle image's width value for next draw
                        curPosX += tempHoverImg.Width; // Width of the idle image

                        highlightGraphics.Dispose();

                        // Update check information according to the values we know
                        if (pillItem.ImageForHighlight != null)
                            pillItem.ImageForHighlight.Dispose();
                        // The previous hover image is disposed and replaced, because the item owns
                        // it.
                        pillItem.ImageForHighlight = bmHighLight;

                        tempHoverImg.Dispose();

                        curItemCount++;
                    }
                }

                // close button adjustments
                if (ShowCloseBtn)
                    UpdateCloseBtn();

                // Bounds follow the final default image, which already includes the close strip if
                // UpdateCloseBtn just ran.
                this.Bounds = new Rectangle(this.Bounds.Location, 
                    ImageForDefaultState.Size);
            }
        }

        /// <summary>
        /// Adds or removes a close strip, as wide as Statics.Pill_Close, on the right of the
        /// current default, region and hover images, depending on ShowCloseBtn. It works from
        /// whatever images are present, so callers depend on Update producing strip-free images and
        /// on the ShowCloseBtn setter's change check. Nothing happens before composition or while
        /// either control image is missing.
        /// </summary>
        private void UpdateCloseBtn()
        {
            if (ImageForDefaultState != null && 
                ImageForRegions != null && 
                mComposed)
            {
                if (ShowCloseBtn)
                {
                    // New bitmaps that will be created
                    Bitmap idleImg =
                        new Bitmap(
                            ImageForDefaultState.Width + 
                            Statics.Pill_Close.Width, ImageForDefaultState.Height);
                    Graphics newIdle = Graphics.FromImage(idleImg);
                    newIdle.DrawImage(ImageForDefaultState, 
                        new Rectangle(0, 0, 
                                    ImageForDefaultState.Width, 
                                    ImageForDefaultState.Height));
                    // The close art fills the new strip starting at the old width; for example, a
                    // 140-wide pill with a 20-wide close strip becomes 160 wide.
                    newIdle.DrawImage(Statics.Pill_Close, 
                        new Rectangle(ImageForDefaultState.Width, 
                            0, 
                            Statics.Pill_Close.Width, 
                            Statics.Pill_Close.Height));

                    // Run through items
                    Bitmap regionImg = 
                        new Bitmap(
                            ImageForRegions.Width + 
                            Statics.Pill_Close.Width, ImageForRegions.Height);
                    Graphics regionGrp = Graphics.FromImage(regionImg);
                    regionGrp.DrawImage(
                        ImageForRegions, 
                        new Rectangle(0, 0, 
                            ImageForRegions.Width, 
                            ImageForRegions.Height));
                    // The region strip is drawn from Pill_Close_Region at the Pill_Close size, and
                    // this is where the close button's RegionColor is matched.
                    regionGrp.DrawImage(
                        Statics.Pill_Close_Region, 
                        new Rectangle(
                            ImageForRegions.Width, 
                            0, 
                            Statics.Pill_Close.Width, 
                            Statics.Pill_Close.Height));
                    
                    // Dispose the older image as we created new image
                    ImageForDefaultState.Dispose();
                    ImageForRegions.Dispose();
                    
                    // Set image and be done
                    this.SetImages(regionImg, idleImg);

                    // Non-pill items, which here means the close button, get a hover image of the
                    // whole widened pill with the close highlight drawn at its right edge. Visible
                    // pill items get their own hover image widened by the plain close strip.
                    foreach (GraphicalMenuItem menuItem in Items)
                    {
                        GraphicalMenuIdItem item = (GraphicalMenuIdItem)menuItem;

                        PillItem pillItem = item as PillItem;
                        if (pillItem == null)
                        {
                            Bitmap hoverImg =
                                new Bitmap(
                                    ImageForDefaultState.Width, 
                                    ImageForDefaultState.Height);
                            Graphics g = Graphics.FromImage(hoverImg);
                            g.DrawImage(
                                ImageForDefaultState, 
                                new Rectangle(0, 0, 
                                    ImageForDefaultState.Width,
                                    ImageForDefaultState.Height));
                            g.DrawImage(
                                Statics.Pill_Close_Highlight,
                                new Rectangle(
                                    ImageForDefaultState.Width - 
                                    Statics.Pill_Close_Highlight.Width, 
                                    0, Statics.Pill_Close_Highlight.Width, 
                                    Statics.Pill_Close_Highlight.Height));
                            if (item.ImageForHighlight != null)
                                item.ImageForHighlight.Dispose();

                            g.Dispose();
                            item.ImageForHighlight = hoverImg;
                            continue;
                        }

                        if (!pillItem.Visible)
                            continue;

                        Bitmap highlightImg = 
                            new Bitmap(
                                ImageForDefaultState.Width, 
                                ImageForDefaultState.Height);
                        Graphics higligtGrph = Graphics.FromImage(highlightImg);
                        higligtGrph.DrawImage(pillItem.ImageForHighlight,
                            new Rectangle(0, 0, 
                                pillItem.ImageForHighlight.Width, 
                                pillItem.ImageForHighlight.Height));
                        higligtGrph.DrawImage(Statics.Pill_Close, 
                            new Rectangle(pillItem.ImageForHighlight.Width, 
                                0, 
                                Statics.Pill_Close.Width, 
                                Statics.Pill_Close.Height));

                        // Dispose the older image
                        pillItem.ImageForHighlight.Dispose();
                        higligtGrph.Dispose();

                        // Assign new highlight image created
                        pillItem.ImageForHighlight = highlightImg;
                    }
                }
                else
                {
                    // Create New Idle and Region Image
                    Bitmap idleImg = 
                        new Bitmap(
                            ImageForDefaultState.Width - 
                            Statics.Pill_Close.Width, 
                            ImageForDefaultState.Height);
                    // Drawing the old image at the origin into a narrower bitmap crops the close
                    // strip off the right edge.
                    Graphics idleGrp = Graphics.FromImage(idleImg);
                    idleGrp.DrawImage(ImageForDefaultState, new Point());

                    // Region Image
                    Bitmap regionImg =
                        new Bitmap(
                            ImageForRegions.Width - Statics.Pill_Close.Width, 
                            ImageForRegions.Height);
                    Graphics regionGrp = Graphics.FromImage(regionImg);
                    regionGrp.DrawImage(ImageForRegions, new Point());

                    // Dispose the older image
                    ImageForDefaultState.Dispose();
                    ImageForRegions.Dispose();

                    // Set new Image
                    this.SetImages(regionImg, idleImg);

                    // Only visible pill items are cropped; the close button's hover image is left
                    // as it is.
                    foreach (GraphicalMenuItem menuItem in Items)
                    {
                        GraphicalMenuIdItem item = (GraphicalMenuIdItem)menuItem;

                        PillItem pillItem = item as PillItem;
                        if (pillItem == null)
                            continue;
                        if (!pillItem.Visible)
                            continue;
                        Bitmap highlightImg = 
                            new Bitmap(
                                pillItem.ImageForHighlight.Width - 
                                Statics.Pill_Close.Width, 
                                pillItem.ImageForHighlight.Height);
                        Graphics higligtGrph = Graphics.FromImage(highlightImg);
                        higligtGrph.DrawImage(
                            pillItem.ImageForHighlight, new Point());

                        // Dispose the older image
                        pillItem.ImageForHighlight.Dispose();
                        // Assign new highlight image created
                        pillItem.ImageForHighlight = highlightImg;
                    }
                }
                // Bounds grow or shrink together with the default image.
                this.Bounds = new Rectangle(this.Bounds.Location, 
                    ImageForDefaultState.Size);
            }
        }

        /// <summary>
        /// Reports the pill's own flag, which stays false if Show ran while the active sheet was
        /// not 3D.
        /// </summary>
        public override bool IsShowing()
        {
            return mIsShowing;
        }

        /// <summary>
        /// Does nothing when the pill is already showing or has no items. On the first show it
        /// appends the close button and composes, so Items includes the close button from then on.
        /// </summary>
        public override void Show()
        {
            if (!IsShowing() && Items != null && Items.Count > 0)
            {
                if (!mComposed)
                {
                    // Add the close button into the pill
                    Items.Add(mCloseBtn);
                    // ReCompose for the later functionality
                    Compose();
                    // Pill close button custom update
                    if (ShowCloseBtn)
                        UpdateCloseBtn();
                }

                // base.Show always runs here, but the pill is attached and marked showing only
                // when the active document's active sheet is a ModelSheet3D.
                base.Show();
                if (Application.ActiveDocument != null &&
                    Autodesk.Catalyst.Components.Core.Utility.
                    TypeUtilities.As<Autodesk.Catalyst.Components.Model.
                                Objects.ModelSheet3D>(
                                        Application.ActiveDocument.
                                        ActiveSheet) != null)
                {
                    mIsShowing = true;

                    // These were moved here so they are actuan called 
                    // This has to be done because of the surface 
                    // contextual ring which relies on the behaviors
                    Document = Application.ActiveDocument;
                    // Hide clears both references, so the ShowCloseBtn setter redraws only while
                    // the pill is shown.
                    Window = Application.ActiveDocument.DefaultWindow;

                    // The cursor's screen position is converted to the document window's client
                    // coordinates and then shifted: a cursor at client (200,150) with shifts
                    // (10,-20) places the pill at (210,130).
                    System.Drawing.Point pt = 
                        Application.ActiveDocument.DefaultWindow.MDIChild.
                        PointToClientWindow(System.Windows.Forms.Cursor.Position);
                    pt.Offset(mShiftX, mShiftY);
                    this.Bounds = new Rectangle(pt, ImageForDefaultState.Size);

                    // Registration in HeadsUpDisplays is what lets the window draw and hit-test
                    // the pill; Hide removes it again.
                    Window.HeadsUpDisplays.Add(this);

                    if (Behavior != null)
                        Behavior.Begin();

                    // Model windows get a deferred redraw, and any other window draws immediately.
                    ModelWindow modelWindow = 
                        Window as ModelWindow;
                    if (modelWindow != null)
                        modelWindow.DrawLater();
                    else
                        Window.Draw();

                    // Subscription comes last, after mIsShowing is set, so the preselection
                    // handler's IsShowing check already passes.
                    Advise();
                }
            }
        }
        
        /// <summary>
        /// Acts only while showing. It unsubscribes, removes the pill from the window's displays
        /// and redraws the document, and only then clears the flag and the Window and Document
        /// references. Window is still set at this point because Show assigns it whenever the flag
        /// becomes true.
        /// </summary>
        public override void Hide()
        {
            if (IsShowing())
            {
                base.Hide();
                UnAdvise();
                this.Window.HeadsUpDisplays.Remove(this);
                this.Window.Application.ActiveDocument.Draw();
                mIsShowing = false;
                this.Window = null;
                this.Document = null;
            }
        }
        /// <summary>
        /// Skips drawing unless Visible is true. As an auto-property it starts false, so something
        /// must set it before the pill appears.
        /// </summary>
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            if( Visible )
                base.Draw(context);
        }

        /// <summary>
        /// Overridding this function so that we 
        /// can check against our custom behavior
        /// </summary>
        public override HeadsUpDisplayItem GetHitItem(System.Drawing.Point point)
        {
            // Hit testing works by color: the pixel under the point in the region bitmap
            // identifies the item. The point must lie inside ImageForRegions, because GetPixel
            // rejects coordinates outside the bitmap.
            HeadsUpDisplayItem hitItem = null;

            Color color = ImageForRegions.GetPixel(point.X, point.Y);

            // PillItems match only when they are visible, enabled and carry the same region color,
            // and they never reach the later check. Non-pill items, such as the close button,
            // match on RegionColor alone. If no item matches, null is returned.
            foreach (GraphicalMenuItem menuItem in Items)
            {
                PillItem pillItem = menuItem as PillItem;
                if (pillItem != null)
                {
                    if (!pillItem.Visible)
                        continue;
                    if (!pillItem.Enabled)
                        continue;
                    if (pillItem.RegionColor != color)
                        continue;
                    hitItem = pillItem;
                    break;
                }

                // Close button special handling at all the time
                if (menuItem.RegionColor == color)
                {
                    hitItem = menuItem;
                    break;
                }
            }

            return hitItem;
        }
    }
}
