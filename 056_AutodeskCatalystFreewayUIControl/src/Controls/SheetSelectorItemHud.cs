using System;
using System.Drawing;
using System.Linq;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Plugin;
using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Properties;
using Autodesk.Catalyst.UI.Common.HUDs.DocSelector;

using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;
using System.ComponentModel;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls
{
    /// <summary>
    /// Sheet Selector item Hud.
    /// </summary>
    /// <seealso cref="Autodesk.Catalyst.Components.OverlayControls.Menus.GraphicalIdMenu" />
    /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
    internal class SheetSelectorItemHud : GraphicalIdMenu
    {
        private ModelSheet mSheet; 
        private bool mIsShowing;
        private SelectorMenuItem mBaseItem;
        private Bitmap mBigDefault;
        private Bitmap mBigHighlight;
        protected Bitmap mImageForActiveState = null;
        protected Font mFont;
        /// <summary>
        /// This is overwritten in the constructor with the sheet name, and in Compose with the
        /// display name for 2D sheets.
        /// </summary>
        private string mItemName = SheetDocSelectorRes.IDS_MODEL;
        private Bitmap mScreenshot;
        protected SolidBrush mBrush;

        /// <summary>
        /// Initializes a new instance of the <see cref="SheetSelectorItemHud" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="sheet">The sheet.</param>
        /// <param name="item">The item.</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public SheetSelectorItemHud(
            Catalyst.Components.Framework.Objects.Application application,
            ModelSheet sheet,
            SelectorMenuItem item) :
            base(application)
        {
            mSheet = sheet;
            mItemName = mSheet.Name;
            mBaseItem = item;
            // A 6 pt font is used so the label fits under the thumbnail inside the big image,
            // starting at (30, 98).
            mFont = FontUtility.CreateFont("Segoe UI", 6, System.Drawing.FontStyle.Regular);
            mBrush = new SolidBrush(Color.Black);
            // Compose needs mSheet and mBaseItem, so it must run after they are assigned.
            this.Compose();
        }

        #region Properties

        /// <summary>
        /// Gets the image for active state.
        /// </summary>
        /// <value>
        /// The image for active state.
        /// </value>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override System.Drawing.Bitmap ImageForActiveState
        {
            get
            {
                // When the bounds differ from the base image size, a scaled copy is made on every
                // read. Draw disposes the last copy after it has been drawn.
                if (base.ImageForActiveState.Size != Bounds.Size)
                {
                    mImageForActiveState = new Bitmap(base.ImageForActiveState, Bounds.Size);
                    return mImageForActiveState;
                }
                return base.ImageForActiveState;
            }
        }
        #endregion

        #region Hud methods
      
        /// <summary>
        /// Composes this instance.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        protected override void Compose()
        {
            // Frees the previous default image before SetImages replaces it.
            if (ImageForDefaultState != null)
            {
                ImageForDefaultState.Dispose();
            }
           
            // Clear the region
            if (Items.Count > 0)
            {
                Items.Clear();
            }
            

            if (mSheet != null)
            {
                Bitmap smallDefault = null;
                Bitmap bigHighlight = null;
                // mBaseItem must be a SheetSelectorItem; otherwise the cast gives null and
                // Is3DSheet throws.
                if ((mBaseItem as SheetSelectorItem).Is3DSheet)
                {
                    smallDefault = new Bitmap(Statics.SheetModelsmallDefault);
                    bigHighlight = new Bitmap(Statics.SheetModelBigHighlight);
                }
                else
                {
                    smallDefault = new Bitmap(Statics.SheetLayoutSmallDefault);
                    bigHighlight = new Bitmap(Statics.SheetLayoutBigHighlight);
                }

                // The HUD starts in the small state. The shared region bitmap is passed without a
                // copy; the default image is a private copy.
                SetImages(Statics.SheetSmallRegions, smallDefault);

                // Bounds take the size of the regions image, so GetHitItem works only while the
                // bounds match that image.
                this.Bounds = new Rectangle(0, 0, ImageForRegions.Width,ImageForRegions.Height );

                // Set up item
                GraphicalMenuIdItem item = new GraphicalMenuIdItem(this, "SheetSelectorItemBase");
                item.OnEvent += new EventHandler(OnItemSelection);
                item.ImageForHighlight = bigHighlight;
                // Pure red matches the item to its area in the regions image used for hit testing.
                item.RegionColor = Color.FromArgb(255, 0, 0);
                
                Items.Add(item);

                if (!(mBaseItem as SheetSelectorItem).Is3DSheet)
                {
                    // 2D sheets use their display name instead of the sheet name taken in the
                    // constructor.
                    mItemName = (mSheet as FreewaySheet2D).DisplayName;
                }

                // Builds the big images now so that enlarging later only has to copy them.
                this.ComposeBigImages();
            }
        }

        /// <summary>
        /// Enlarges the specified b enlarge.
        /// </summary>
        /// <param name="bEnlarge">if set to <c>true</c> [b enlarge].</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public void Enlarge(bool bEnlarge)
        {
            if (bEnlarge)
            {
                ComposeBig();
            }
            else
            {
                ComposeSmall();
            }
            
        }

        /// <summary>
        /// Switches to the small icons. Each item's old highlight is disposed before it is
        /// replaced, so images are never kept by two owners.
        /// </summary>
        private void ComposeSmall()
        {
            if (mSheet != null)
            {
                Bitmap smallDefault = null;
                Bitmap smallHighlight = null;
                if ((mBaseItem as SheetSelectorItem).Is3DSheet)
                {
                    smallDefault = new Bitmap(Statics.SheetModelsmallDefault);
                    smallHighlight = new Bitmap(Statics.SheetModelSmallHighlight);
                    
                }
                else
                {
                    smallDefault = new Bitmap(Statics.SheetLayoutSmallDefault);
                    smallHighlight = new Bitmap(Statics.SheetLayoutSmallHighlight);
                }

                // Assumes Compose has already set a default image; disposing null would throw.
                ImageForDefaultState.Dispose();
                SetImages(Statics.SheetSmallRegions, smallDefault);

                for (int index = 0; index < Items.Count; index++)
                {
                    Items.ElementAt(index).ImageForHighlight.Dispose();
                    // Every item is given the same highlight bitmap instance.
                    Items.ElementAt(index).ImageForHighlight = smallHighlight;
                }
            }
        }

        /// <summary>
        /// Copies the cached big images, so disposing them later does not free mBigDefault or
        /// mBigHighlight.
        /// </summary>
        private void ComposeBig()
        {
            if (mSheet != null)
            {
                Bitmap BigDefault = new Bitmap(mBigDefault);
                Bitmap BigHighlight = new Bitmap(mBigHighlight);

                for (int index = 0; index < Items.Count; index++)
                {
                    Items.ElementAt(index).ImageForHighlight.Dispose();
                    Items.ElementAt(index).ImageForHighlight = BigHighlight;
                }

                ImageForDefaultState.Dispose();
                // The big regions image must have the same size as the big bitmaps for hit testing
                // to line up.
                SetImages(Statics.SheetBigRegions, BigDefault);
            }
        }

        /// <summary>
        /// Gets the printable string.
        /// </summary>
        /// <returns></returns>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        protected string GetDisplayString()
        {
            string displayName = mItemName;
            // Names of 9 or more characters are cut to 8 plus "...". For example, "Layout123" (9
            // characters) becomes "Layout12...", and "Model" is unchanged.
            if (mItemName.Length >= 9)
            {
                displayName = mItemName.Substring(0, 8);
                displayName += "...";
            }
            return displayName;
        }

        private void ComposeBigImages()
        {
            if (mSheet != null)
            {
                // Must run before the drawing below, which uses mScreenshot.
                CreateScreenshot();
                Bitmap bigDefault, bigHighlight;
                if ((mBaseItem as SheetSelectorItem).Is3DSheet)
                {
                    bigDefault = new Bitmap(Statics.SheetModelBigDefault);
                    bigHighlight = new Bitmap(Statics.SheetModelBigHighlight);
                }
                else
                {
                    bigDefault = new Bitmap(Statics.SheetLayoutBigDefault);
                    bigHighlight = new Bitmap(Statics.SheetLayoutBigHighlight);
                }

               String displayName = this.GetDisplayString();

                // Mutable big image....
                Bitmap memoryBitmap = bigDefault;
                Graphics gDef = Graphics.FromImage(memoryBitmap);
                // The 72 x 54 thumbnail is drawn at (14, 24) inside the big frame image.
                // UpdateScreenshot uses the same position.
                gDef.DrawImage(mScreenshot, new Rectangle(new Point(14, 24), mScreenshot.Size));

                gDef.DrawString(displayName, mFont, mBrush, new Point(30, 98));
                mBigDefault = memoryBitmap;

                // Every pass draws on the same bigHighlight bitmap, so the result does not depend
                // on how many items there are.
                for (int index = 0; index < Items.Count; index++)
                {
                    Bitmap bigMemoryBitmap = bigHighlight;
                    Graphics gBigHigh = Graphics.FromImage(bigMemoryBitmap);
                    gBigHigh.DrawImage(mScreenshot, new Rectangle(new Point(14, 24), mScreenshot.Size));
                    gBigHigh.DrawString(displayName, mFont, mBrush, new Point(30, 98));

                    mBigHighlight = bigMemoryBitmap;
                }
                // The screenshot has already been drawn into both big images, so it can be freed
                // here.
                mScreenshot.Dispose();
            }
        }

        private void CreateScreenshot()
        {
            if (mScreenshot != null)
            {
                mScreenshot.Dispose();
            }
            // Assumes the document's default window is a ModelWindow.
            ModelWindow window = mSheet.Document.DefaultWindow as ModelWindow;

            // The sheet is rendered at 720 x 540 and shrunk to 72 x 54, one tenth, so the 4:3
            // aspect ratio is kept.
            var renderImage = window.Renderer.CreateRenderImage(720, 540);

            View view = new View(GlobalStorageProvider.Instance);

            // Renders the view from the sheet's own active camera, not from the view currently
            // shown in the window.
            mSheet.ActiveCamera.ToView(view);

            window.DrawImage(view, mSheet, false, renderImage);

            Bitmap printableImage = renderImage.ConvertToBitmap();

            mScreenshot = (Bitmap)printableImage.GetThumbnailImage(72, 54, ThumbnailCallback, IntPtr.Zero);
            printableImage.Dispose();

            renderImage.Dispose();
           
        }

        /// <summary>
        /// Thumbnails the callback.
        /// </summary>
        /// <returns></returns>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public bool ThumbnailCallback()
        {
            // GetThumbnailImage requires an abort callback; returning false never cancels it.
            return false;
        }

        /// <summary>
        /// Updates the screenshot.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public void UpdateScreenshot()
        {
            // Only the thumbnail area is redrawn, on top of the cached big images; the name text
            // is not drawn again.
            CreateScreenshot();

            Bitmap memoryBitmap = mBigDefault;
            Graphics gDef = Graphics.FromImage(memoryBitmap);
            gDef.DrawImage(mScreenshot, new Rectangle(new Point(14, 24), mScreenshot.Size));

            Bitmap bigMemoryBitmap = mBigHighlight;
            Graphics gBigHigh = Graphics.FromImage(bigMemoryBitmap);
            gBigHigh.DrawImage(mScreenshot, new Rectangle(new Point(14, 24), mScreenshot.Size));
        }

        /// <summary>
        /// Gets or sets the center.
        /// </summary>
        /// <value>
        /// The center.
        /// </value>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override Point Center
        {
            get
            {
                return base.Center;
            }
            set
            {
                base.Center = value;
                // Moves the bounds so their top-left corner is at the new Center, keeping the
                // size. Hit testing follows from this.
                Bounds = new Rectangle(Center, Bounds.Size);
            }
        }

        /// <summary>
        /// Gets the hit item based on the point supplied.
        /// </summary>
        /// <param name="point">Point to get the item for.</param>
        /// <returns>HeadsUpDisplayItem or null if no item found.</returns>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            HeadsUpDisplayItem item = null;
            // Hit testing works only while the regions image has the same size as the bounds.
            // Otherwise this returns null and the item can be clicked only when the sizes agree.
            if (ImageForRegions.Size.Width == Bounds.Width && ImageForRegions.Height == Bounds.Height)
            {
                item = base.GetHitItem(point);
            }
            return item;
        }

        #endregion

        #region Event Handling per Heads Up Display

        private void OnItemSelection(object sender, EventArgs e)
        {
            HUDItemArgs args = e as HUDItemArgs;
            SheetSelector menu = mBaseItem.HeadsUpDisplay as SheetSelector;

            if (args.EventContext == HUDItemArgs.Context.MouseEnter)
            {
                // Hovering over any sheet enlarges the whole sheet menu through its owning
                // SheetSelector.
                menu.Enlarge(true);
            }
            else if (args.EventContext == HUDItemArgs.Context.MouseButtonDownLeft)
            {
                int itemID = 0;
                // 3D sheets keep ID 0. A 2D sheet uses its model's IncrementID, and the code below
                // treats a nonzero ID as 2D.
                if (!(mBaseItem as SheetSelectorItem).Is3DSheet)
                {
                    itemID = (mSheet as FreewaySheet2D).FreewayModel2D.IncrementID;
                }

                // Activate a different Sheet in the current document.
                Catalyst.Components.Framework.Objects.Document doc = ((mBaseItem as SheetSelectorItem).HeadsUpDisplay as SheetSelector).DocItem.Document;
                DocSelector parentItem = menu.DocItem.HeadsUpDisplay as DocSelector;
                if (Application.ActiveDocument != doc)
                {
                    // Need to force this so that the doc really shuts 
                    bool pinned = parentItem.IsPinned;
                    // Unpinning for a moment makes Hide really close the document menu; the
                    // original pinned state is then put back.
                    parentItem.IsPinned = false;
                    parentItem.Hide();
                    parentItem.IsPinned = pinned;
                    // The document is activated only after the menu is hidden.
                    doc.Activate();
                }

                (doc as FreewayDocument).SwitchSheet(itemID);

                var activeEnv = (Application as Components.Application.Objects.Application).EnvironmentManager.ActiveEnvironment;
                // ID 0 selects the 3D environment and any other ID selects 2D, matching the sheet
                // that was just switched to.
                if (itemID == 0)
                {
                    (Application as Components.Application.Objects.Application).EnvironmentManager.ActiveEnvironment = FreewayEnvironment.ENVIRONMENT_3D;
                }
                else
                {
                    (Application as Components.Application.Objects.Application).EnvironmentManager.ActiveEnvironment = FreewayEnvironment.ENVIRONMENT_2D;
                }

                
                // The normal environment change event was supressed because
                // the 3D window is not activated.  Now fire it manually.
                Application.ApplicationEvents.FireEnvironmentChange(
                    new ApplicationEventContext(Application, this, EventContextTiming.AfterFiring));
               
                // A pinned menu stays open and refreshes its thumbnails for the new sheet; an
                // unpinned one closes.
                if (parentItem.IsPinned)
                {
                    // Unhide underlying menu and update images.
                    parentItem.Show();
                    (mBaseItem.HeadsUpDisplay as SheetSelector).DocItem.UpdateScreenshots();
                }
                else
                {
                    parentItem.Hide();
                }
            }
        }

        #endregion

        #region HUD Implementation

        /// <summary>
        /// Determines whether this instance is showing.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is showing; otherwise, <c>false</c>.
        /// </returns>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override bool IsShowing()
        {
            return mIsShowing;
        }

        /// <summary>
        /// Shows this instance.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override void Show()
        {
            if (IsShowing() == false)
            {
                base.Show();
                // The HUD attaches to the active document's default window while it is shown. Hide
                // detaches it from that same window.
                Window = Application.ActiveDocument.DefaultWindow;
                Window.HeadsUpDisplays.Add(this);

                if (Behavior != null)
                {
                    Behavior.Begin();
                }
                // Set after the behaviour starts so that repeated Show calls do nothing.
                mIsShowing = true;
                Window.Draw();
            }
        }

        /// <summary>
        /// Hides this instance.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override void Hide()
        {
            if (IsShowing())
            {
                base.Hide();

                if (Behavior != null)
                {
                    Behavior.End();
                }

                Window.HeadsUpDisplays.Remove(this);
                Window.Draw();
                // Cleared after removal so that a later Show can attach to whatever window is
                // active then.
                Window = null;
                mIsShowing = false;
            }
        }

        /// <summary>
        /// Draws the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            base.Draw(context);

            // Disposes the scaled copy made by ImageForActiveState after it has been drawn.
            if (mImageForActiveState != null)
            {
                mImageForActiveState.Dispose();
            }
        }

        #endregion
    }
}
