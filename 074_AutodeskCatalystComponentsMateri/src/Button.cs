/*
 * A three-part overlay button (left cap, stretchable body, right cap) is drawn as image sprites in
 * a heads-up display, with separate image sets for the default, hover-highlight and toggle-on
 * states. Setters do not resize or reposition anything right away: they set mPerformResize or
 * mPerformLayout and clear the cached mExtents. The Extents getter and GetDrawDisplayList then run
 * PerformResize before PerformLayout, so the body is re-tiled to its new width before the sprites
 * are placed. Drawing picks one sprite set, lays its non-null parts left to right from the
 * button's location, and appends the caption's items.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.MaterialSelector.Properties;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
   /// <summary>Customized button control</summary>
   public class Button : OverlayCacheControlItem
   {
      #region Events

      /// <summary>Invoked when button is clicked</summary>
      public event EventHandler OnBtnClick;

      /// <summary>Invoked when button is resized</summary>
      public event EventHandler OnBtnResized;

      /// <summary>Invoked when button's ToggleState changed</summary>
      public event EventHandler OnToggleStateChanged;

      #endregion

      #region Fields

      /// <summary>
      /// mToggle enables toggle behaviour and mToggleOn holds the state; ToggleOn reports the state
      /// only while mToggle is true.
      /// </summary>
      private bool mToggle;
      private bool mToggleOn;
      private bool mAutoSize;
      /// <summary>
      /// Lower bound for the body width, applied by SetBodyWidth and by the AutoSize width
      /// calculation.
      /// </summary>
      private int mMiniWidth;
      private ButtonCaption mCaption;
      /// <summary>
      /// Cached bounding rectangle; null means the Extents getter re-measures it, and every change
      /// to images, width or location clears it.
      /// </summary>
      private Rectangle? mExtents;
      private Point mLocation;
      /// <summary>
      /// Deferred-work flags consumed by PerformLayout and PerformResize, which reset them once the
      /// work is done.
      /// </summary>
      private bool mPerformLayout;
      private bool mPerformResize;
      /// <summary>
      /// Target body width, set by SetBodyWidth or, when AutoSize is on, computed from the caption
      /// inside PerformResize.
      /// </summary>
      private int mNewBodyWidth;

      /// <summary>
      /// Each state array holds slot 0 for the left cap, slot 1 for the body and slot 2 for the
      /// right cap; null slots are skipped when measuring and drawing.
      /// </summary>
      private Bitmap[] mImageForToggleOn = new Bitmap[3];
      private Bitmap[] mImageForDefault = new Bitmap[3];
      private Bitmap[] mImageForHighlight = new Bitmap[3];

      /// <summary>
      /// Sprite arrays parallel to the bitmap arrays; the sprites, not the bitmaps, are measured,
      /// positioned and drawn.
      /// </summary>
      private ImageSprite[] mImageSpriteForToggleOn = new ImageSprite[3];
      private ImageSprite[] mImageSpriteForDefault = new ImageSprite[3];
      private ImageSprite[] mImageSpriteForHighlight = new ImageSprite[3];

      #endregion

      #region Constructors

      /// <summary>Constructor</summary>
      public Button(HeadsUpDisplay headsUpDisplay)
         : base(headsUpDisplay)
      {
         mCaption = new ButtonCaption();
      }

      #endregion

      #region Public Methods


      /// <summary>Toggle switch</summary>
      public bool ToggleSwitch
      {
         get { return mToggle; }
         set
         {
            mToggle = value;
            Invalidate();
         }
      }

      /// <summary>Toggle switch on / off states </summary>
      public bool ToggleOn
      {
         // Switching ToggleSwitch off makes this read false without clearing mToggleOn, so the old
         // state comes back if toggling is re-enabled.
         get { return mToggle && mToggleOn; }
      }

      /// <summary>Mini expanding width</summary>
      public int MiniWidth
      {
         get { return mMiniWidth; }
         set
         {
            mMiniWidth = value;
            // With AutoSize off, the resize reuses the last mNewBodyWidth, so a larger minimum
            // only raises the width after SetBodyWidth is called again.
            mPerformResize = true;
            mExtents = null;
            Invalidate();
         }
      }

      /// <summary>If true, when assigning image to caption, button will be resized</summary>
      public bool AutoSize
      {
         get { return mAutoSize; }
         set
         {
            // This setter does not set mPerformResize, so an AutoSize resize waits for the next
            // caption change or width request.
            if (mAutoSize != value)
            {
               mAutoSize = value;
               mExtents = null;
               Invalidate();
            }
         }
      }

      /// <summary>Add a bitmap to the caption area</summary>
      /// <param name="bitmap">Icon image</param>
      public void AddToCaption(Bitmap bitmap)
      {
         // The caption item is created against the active document; a resize is requested only
         // when AutoSize is on, so the body grows to fit the caption.
         mCaption.Add(new CaptionBitmap(HeadsUpDisplay.Application.ActiveDocument, bitmap));
         if (AutoSize) mPerformResize = true;
         Invalidate();
      }

      /// <summary>Add text to Text area</summary>
      /// <param name="txt">text</param>
      public void AddToCaption(Text txt)
      {
         mCaption.Add(new CaptionText(HeadsUpDisplay.Application.ActiveDocument, txt));
         if (AutoSize) mPerformResize = true;
         Invalidate();
      }

      /// <summary>Clear the caption</summary>
      public void ClearCaption()
      {
         mCaption.Clear();
         if (AutoSize) mPerformResize = true;
         Invalidate();
      }
      /// <summary>Designed styles for the X axis</summary>
      public enum DefaultStyle
      {
         /// <summary>Left edge button with a rounded left end</summary>
         Left,
         /// <summary>Left edge button with a straight left edge</summary>
         LeftEnd,
         /// <summary>Middle button with straight left and right edge</summary>
         Middle,
         /// <summary>Right edge button with a straight left edge and right rounded right edge</summary>
         Right,
         /// <summary>Single button with rounded left and right edge</summary>
         Full
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// A null bitmap yields a null sprite, so missing parts of a state stay as empty slots.
      /// </summary>
      private static ImageSprite MakeImageSprite(Bitmap bmp)
      {
         ImageSprite imageSprite = null;
         if (bmp != null)
         {
            Texture texture = new Texture(GlobalStorageProvider.Instance, bmp);
            imageSprite = new ImageSprite(GlobalStorageProvider.Instance, texture);
         }
         return imageSprite;
      }

      /// <summary>
      /// Always returns three slots; a null input gives three null sprites, and a non-null input
      /// must have at least three elements.
      /// </summary>
      private static ImageSprite[] MakeImageSprites(Bitmap[] images)
      {
         ImageSprite[] sprites = new ImageSprite[3];
         if (images != null)
         {
            for (int i = 0; i < 3; i++)
            {
               sprites[i] = MakeImageSprite(images[i]);
            }
         }
         return sprites;
      }

      /// <summary>
      /// Copies the references into a new three-slot array, so later edits to the caller's array do
      /// not change the stored slots; the Bitmap objects themselves are shared.
      /// </summary>
      private static Bitmap[] GetBitmapArrayCopy(Bitmap[] source)
      {
         var dest = new Bitmap[3];
         if (source != null)
         {
            for (int i = 0; i < 3; i++)
            {
               dest[i] = source[i];
            }
         }
         return dest;
      }

      private void PerformResize()
      {
         // Without a default body bitmap there is nothing to tile, so the method returns with
         // mPerformResize still set and retries on a later call.
         if (!mPerformResize) return;

         Bitmap bmp = mImageForDefault[1];
         if (bmp == null) return;

         if (AutoSize)
         {
            // Example: a caption width with margins of 80 and a MiniWidth of 100 give a body width
            // of 100.
            mNewBodyWidth = Math.Max(mCaption.GetSizeWithMargins().Width, mMiniWidth);
         }

         ResizeBody(mNewBodyWidth);
         mPerformResize = false;

         // ResizeBody has already cleared mExtents, so a handler that reads Extents gets the new
         // size.
         FireResize(this, new EventArgs());
      }

      /// <summary>User triggered setting body width</summary>
      /// <param name="newWidth"></param>
      public void SetBodyWidth(int newWidth)
      {
         // Example: SetBodyWidth(40) with MiniWidth 60 stores 60; nothing is invalidated, so the
         // change takes effect on the next Extents read or draw.
         newWidth = Math.Max(newWidth, mMiniWidth);
         mNewBodyWidth = newWidth;
         mPerformResize = true;
      }

      /// <summary>
      /// For an equal size, the source bitmap itself is returned; otherwise a new bitmap is filled
      /// by tiling the source from its top-left corner, so a larger size repeats the pattern and a
      /// smaller one crops it.
      /// </summary>
      private static Bitmap ConstructPatternedBitmap(Bitmap bitmap, Size size)
      {
         int xContraction = size.Width - bitmap.Width;
         int yContraction = size.Height - bitmap.Height;

         // 00 is plain zero; both dimensions must already match.
         if (xContraction == 00 && yContraction == 00)
         {
            return bitmap;
         }

         var tilePattern = new Bitmap(size.Width, size.Height);
         Graphics graphics = Graphics.FromImage(tilePattern);

         var tileBrush = new TextureBrush(bitmap, System.Drawing.Drawing2D.WrapMode.Tile);
         graphics.FillRectangle(tileBrush, 0, 0, size.Width, size.Height);
         graphics.Dispose();

         return tilePattern;
      }

      /// <summary>
      /// Only the width changes, by tiling rather than stretching. Example: a 10 px body and
      /// newWidth 35 give three full tiles plus 5 px of a fourth.
      /// </summary>
      private static Bitmap ScaleImage(Bitmap source , int newWidth)
      {
         var newSize = new Size(newWidth, source.Height);
         return ConstructPatternedBitmap(source, newSize);
      }

      private void ResizeBody(int newWidth)
      {
         // A width of zero or less is ignored, for example when AutoSize is off and SetBodyWidth
         // was never called.
         if (newWidth <= 0) return;

         // Update default image
         mImageForDefault[1] = ScaleImage(mImageForDefault[1], newWidth);
         // Only the body slot is rebuilt and the caps keep their size. Each resize tiles the
         // current, already resized body bitmap rather than the one first passed in.
         mImageSpriteForDefault[1] = MakeImageSprite(mImageForDefault[1]);

         if (mImageForHighlight[1] != null)
         {
            // Update highlight image
            mImageForHighlight[1] = ScaleImage(mImageForHighlight[1], newWidth);
            mImageSpriteForHighlight[1] = MakeImageSprite(mImageForHighlight[1]);
         }

         if (mImageForToggleOn[1] != null)
         {
            mImageForToggleOn[1] = ScaleImage(mImageForToggleOn[1], newWidth);
            mImageSpriteForToggleOn[1] = MakeImageSprite(mImageForToggleOn[1]);
         }

         // Update layout
         mExtents = null;
         // The new sprites have no position yet, so a layout pass is requested to place them.
         mPerformLayout = true;
      }

      /// <summary>Sets button images (only for one state)</summary>
      public void SetBackgroundImages(Bitmap defaultImage, Bitmap highlightImage)
      {
         // Only the body slot is filled. The two-array overload it calls also turns ToggleSwitch
         // off.
         var defaultImages = new Bitmap[3];
         var highlightImages = new Bitmap[3];

         // Only center image provided
         defaultImages[1] = defaultImage;
         highlightImages[1] = highlightImage;
         SetBackgroundImages(defaultImages, highlightImages);
      }
      /// <summary>Sets button images (only for one state) to one of the pre-defined styles</summary>
      /// <param name="style">Style option</param>
      /// <param name="toggle">If true, will set Toggle states images</param>
      public void SetBackgroundImages(DefaultStyle style, bool toggle)
      {
         var defaultImages = new Bitmap[3];
         var highlightImages = new Bitmap[3];
         // With toggle false this stays null, so the final call keeps any toggle images set
         // earlier; this overload leaves ToggleSwitch unchanged.
         var toggleImages = toggle?new Bitmap[3]:null;

         // Left and LeftEnd share the rounded left cap, and LeftEnd also adds a straight right
         // end. Right has no left slot, Middle uses straight ends on both sides, and Full uses
         // both rounded caps.
         switch (style)
         {
            case DefaultStyle.LeftEnd:
               defaultImages[2] = highlightImages[2] = Resources.MS_Button_straight_end;
               if (toggle)
               {
                  toggleImages[2] = Resources.MS_Button_straight_end;
               }

               defaultImages[0] = Resources.MS_Button_left_idle;
               defaultImages[1] = Resources.MS_Button_body_idle;
               highlightImages[0] = Resources.MS_Button_left_hover;
               highlightImages[1] = Resources.MS_Button_body_hover;

               if (toggle)
               {
                  toggleImages[0] = Resources.MS_Button_left_selected;
                  toggleImages[1] = Resources.MS_Button_body_selected;
               }
               break;

            case DefaultStyle.Left:
               defaultImages[0] = Resources.MS_Button_left_idle;
               defaultImages[1] = Resources.MS_Button_body_idle;
               highlightImages[0] = Resources.MS_Button_left_hover;
               highlightImages[1] = Resources.MS_Button_body_hover;
               if (toggle)
               {
                  toggleImages[0] = Resources.MS_Button_left_selected;
                  toggleImages[1] = Resources.MS_Button_body_selected;
               }
               break;

            case DefaultStyle.Middle:
               defaultImages[0] = defaultImages[2] = highlightImages[0] = highlightImages[2] = Resources.MS_Button_straight_end;
               defaultImages[1] = Resources.MS_Button_body_idle;
               highlightImages[1] = Resources.MS_Button_body_hover;
               if (toggle)
               {
                  toggleImages[0] = toggleImages[2] = Resources.MS_Button_straight_end;
                  toggleImages[1] = Resources.MS_Button_body_selected;
               }
               break;

            case DefaultStyle.Right:
               defaultImages[1] = Resources.MS_Button_body_idle;
               defaultImages[2] = Resources.MS_Button_right_idle;
               highlightImages[1] = Resources.MS_Button_body_hover;
               highlightImages[2] = Resources.MS_Button_right_hover;
               if (toggle)
               {
                  toggleImages[1] = Resources.MS_Button_body_selected;
                  toggleImages[2] = Resources.MS_Button_right_selected;
               }
               break;

            case DefaultStyle.Full:
               defaultImages[0] = Resources.MS_Button_left_idle;
               defaultImages[1] = Resources.MS_Button_body_idle;
               defaultImages[2] = Resources.MS_Button_right_idle;
               highlightImages[0] = Resources.MS_Button_left_hover;
               highlightImages[1] = Resources.MS_Button_body_hover;
               highlightImages[2] = Resources.MS_Button_right_hover;
               if (toggle)
               {
                  toggleImages[0] = Resources.MS_Button_left_selected;
                  toggleImages[1] = Resources.MS_Button_body_selected;
                  toggleImages[2] = Resources.MS_Button_right_selected;
               }
               break;
         }

         // perform action
         SetBackgroundImages(defaultImages, highlightImages, toggleImages);

      }
      /// <summary>Sets button images</summary>
      /// <param name="forDefault">Array of 3 bitmaps for default state</param>
      /// <param name="forHighlight">Array of 3 bitmaps for highlight state</param>
      public void SetBackgroundImages(Bitmap[] forDefault, Bitmap[] forHighlight)
      {
         // Toggling is switched off before delegating with no toggle images.
         ToggleSwitch = false;
         SetBackgroundImages(forDefault, forHighlight, null);
      }

      /// <summary>Sets button images</summary>
      /// <param name="forDefault">Array of 3 bitmaps for default state</param>
      /// <param name="forHighlight">Array of 3 bitmaps for highlight state</param>
      /// <param name="forToggleOn">Array of 3 bitmaps for toggle ON state</param>
      public void SetBackgroundImages(Bitmap[] forDefault, Bitmap[] forHighlight, Bitmap[] forToggleOn)
      {
         // A null array leaves that state's previous images in place; the stored bitmaps are a
         // copy of the array, while the sprites are built from the argument.
         if (forDefault != null)
         {
            mImageForDefault = GetBitmapArrayCopy(forDefault);
            mImageSpriteForDefault = MakeImageSprites(forDefault);
         }

         if (forHighlight != null)
         {
            mImageForHighlight = GetBitmapArrayCopy(forHighlight);
            mImageSpriteForHighlight = MakeImageSprites(forHighlight);
         }

         if (forToggleOn != null)
         {
            mImageSpriteForToggleOn = MakeImageSprites(forToggleOn);
            mImageForToggleOn = GetBitmapArrayCopy(forToggleOn);
         }

         // Clear my extents for them to be recomputed
         mExtents = null;
         // Clearing mExtents makes the next Extents read re-measure the new sprites.
         Invalidate();
      }

      /// <summary>Set Toggle state to new state. Draw document and fire OnToggleStateChanged</summary>
      public void SetToggleState(bool onOff)
      {
         // The comparison is against ToggleOn, not mToggleOn. Example: with ToggleSwitch off,
         // SetToggleState(true) stores true and fires the event, but ToggleOn still reads false.
         if (onOff != ToggleOn)
         {
            mToggleOn = onOff;
            // Invalidating and then drawing the document right away makes the new state visible
            // before OnToggleStateChanged handlers run.
            Invalidate();

            // refresh now, this will also draw any status text
            HeadsUpDisplay.Document.Draw();

            FireToggleStateChanged(this, new EventArgs());
         }
      }

      /// <summary>Set me to a specific point, TopLeft corner</summary>
      public void SetLocation(Point p)
      {
         // Only the top-left corner is stored; the sprites are moved on the next layout pass.
         mLocation = p;
         mExtents = null;
         mPerformLayout = true;

         Invalidate();
      }

      #endregion

      #region Protected Methods

      /// <summary>Control Margins</summary>
      protected virtual Margins ControlMargins
      {
         get { return Margins.All; }
      }
      #endregion

      #region Overrides

      /// <summary>Override to only highlight</summary>
      /// <returns>always returns false</returns>
      public override bool IsSelectable
      {
         // The button never becomes selected; it only shows its highlight images while it is the
         // display's active item.
         get { return false; }
      }
      #endregion

      #region API

      /// <summary>Extents of the button in window-space</summary>
      public virtual Rectangle Extents
      {
         get
         {
            // Pending resize and layout run first, so the measurement covers the current body
            // width and sprite positions.
            PerformResize();
            PerformLayout();

            if (!mExtents.HasValue)
            {
               var extents = Size.Empty;
               ImageSprite[] activeSprites = GetActiveImageSprites();
               // Widths of the non-null active sprites add up and the tallest sets the height.
               // Example: caps of 8 px and a 50 px body with heights 20, 22 and 20 give 66 x 22 at
               // mLocation.
               for (int i = 0; i < 3; ++i)
               {
                  if (activeSprites[i] != null)
                  {
                     extents.Width += activeSprites[i].Extents.Size.Width;
                     extents.Height = Math.Max(extents.Height, activeSprites[i].Extents.Size.Height);
                  }
               }
               mExtents = new Rectangle(mLocation, extents);
            }
            return mExtents.Value;
         }
      }

      private ImageSprite[] GetActiveImageSprites()
      {
         // Priority is toggle-on first, then hover (this button is the display's active item),
         // then default.
         if (ToggleSwitch && ToggleOn)
         {
            return mImageSpriteForToggleOn;
         }

         if (HeadsUpDisplay.ActiveItem == this)
         {
            return mImageSpriteForHighlight;
         }

         return mImageSpriteForDefault;
      }

      /// <summary>
      /// Sprites are placed side by side, skipping null slots, so with no left cap the body starts
      /// at p.
      /// </summary>
      private void UpdateImageSpritesLocation(ImageSprite[] sprites, Point p)
      {
         var location = p;
         for (int i = 0; i < 3; ++i)
         {
            if (sprites[i] != null)
            {
               sprites[i].Extents = new Rectangle(location, sprites[i].Extents.Size);
               location.Offset(sprites[i].Extents.Size.Width, 0);
            }
         }
      }

      private void PerformLayout()
      {
         if (mPerformLayout)
         {
            // All three state sets are positioned, not only the active one, so switching state
            // later finds its sprites already in place.
            UpdateImageSpritesLocation(this.mImageSpriteForDefault, this.mLocation);
            UpdateImageSpritesLocation(this.mImageSpriteForHighlight, this.mLocation);
            UpdateImageSpritesLocation(this.mImageSpriteForToggleOn, this.mLocation);

            var activeSprites = GetActiveImageSprites();

            // The caption is laid out within the active body sprite's rectangle, so the active set
            // needs a body sprite.
            mCaption.SetLocation(activeSprites[1].Extents);

            mExtents = null;
            mPerformLayout = false;
         }
      }

      /// <summary>Get draw DisplayList</summary>
      /// <param name="modelDrawContext">Context</param>
      /// <returns>DisplayList</returns>
      public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
      {
         PerformResize();
         PerformLayout();

         // A new display list is built on every draw from the active model sheet's scene.
         var result = new DisplayList(modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);

         ImageSprite[] activeSprites = GetActiveImageSprites();

         // Reading Extents also fills the cache; the sprites are repositioned from its location on
         // each draw.
         var location = this.Extents.Location;

         // Pushing the default material attribute gives the background sprites that attribute; it
         // is popped before the caption items are added.
         modelDrawContext.PushAttribute(new AppearanceAttribute(StdMaterial.Default));

         for (int i = 0; i < 3; ++i)
         {
            var sprite = activeSprites[i];
            if (sprite != null)
            {
               sprite.Extents = new Rectangle(location, sprite.Extents.Size);
               location.Offset(sprite.Extents.Size.Width, 0);

               DisplayListItem item = new DisplayListItem(sprite);
               item.Attributes = modelDrawContext.PeekAttribute;
               result.Add(item);
            }
         }

         modelDrawContext.PopAttribute();

         var listItems = mCaption.GetDisplayListItems();
         foreach (var item in listItems)
         {
            // Caption items take whatever attribute is on top of the context stack after the pop.
            item.Attributes = modelDrawContext.PeekAttribute;
            result.Add(item);
         }

         return result;
      }

      /// <summary>Fire OnBtnClick</summary>
      /// <param name="pathToObject">undefined by the architecture</param>
      public override void OnClick(PathedObject pathToObject)
      {
         // The picked path is ignored; every click just raises OnBtnClick with this button as
         // sender.
         FireClick(this, new EventArgs());
      }

      private void FireClick(object sender, EventArgs args)
      {
         // Each Fire helper raises its event only when at least one handler is attached.
         if (this.OnBtnClick != null)
         {
            this.OnBtnClick(sender, args);
         }
      }

      private void FireResize(object sender, EventArgs args)
      {
         if (this.OnBtnResized != null)
         {
            this.OnBtnResized(sender, args);
         }
      }

      private void FireToggleStateChanged(object sender, EventArgs args)
      {
         if (this.OnToggleStateChanged != null)
         {
            this.OnToggleStateChanged(sender, args);
         }
      }
      #endregion
   }
}
