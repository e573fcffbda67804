using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Interfaces.UI;
using System;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using Size = System.Drawing.Size;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls
{
    /// <summary>
    /// HeadsUpDisplay representation of a single interactive HeadsUpDisplay Item
    /// 
    /// Has an additional flag that is used to modify the default behaviour of the
    /// mouse events
    /// </summary>
    public class FreewayDynamicGlyph : FreewayGlyph
    {
        /// <summary>
        /// Tracks whether the last move event was inside the glyph, so the offset is recomputed
        /// only on the first move after leaving.
        /// </summary>
        private bool mbCursorOverGlyph = false;
        private int xShift;
        private int yShift;
        private Rectangle mGlyphVisibleRect = new Rectangle();
        private Size mClickRegionSize = new Size();
		private bool mbListeningMouseMove = false;
		private double mxOffset;
		private double myOffset;		

		public FreewayDynamicGlyph(Application applicaion, FreewayGlyphStruct glyphStruct) : 
            base(applicaion, glyphStruct)
        {
		}

	  /// <summary>
	  /// Following the mouse is enabled only while active; the flag in the add and remove methods
	  /// prevents a double subscription.
	  /// </summary>
	  public override bool Active
	  {
		 get
		 {
			return base.Active;
		 }
		 set
		 {
            base.Active = value;
            if (value == true)
            {
               AddMouseMoveHandler();
            }
            else
            {
               RemoveMouseMoveHandler();
            }
		 }
	  }
        
        public void AddMouseMoveHandler()
        {
            if (!mbListeningMouseMove)
            {
               MouseEvents mouseEvents = Application.EventManager.MouseEvents;
			            mouseEvents.OnMouseEventMove += new MouseEventContextHandler(MouseEvents_OnMouseEventMove);
			            mbListeningMouseMove = true;
            }
            
        }
        public void RemoveMouseMoveHandler()
        {
			   if (mbListeningMouseMove)
			   {
               MouseEvents mouseEvents = Application.EventManager.MouseEvents;
				           // Removing with a new delegate works because delegates with the same
				           // target and method compare equal.
				           mouseEvents.OnMouseEventMove -= new MouseEventContextHandler(MouseEvents_OnMouseEventMove);
				           mbListeningMouseMove = false;
			   }
        }

		/// <summary>
		/// Priority 255 is given to this move handler.
		/// </summary>
		[EventHandlerPriority(255)]
        void MouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            if (Active == false)
            {
                // don't do anything if the glyph is inactive. Note that
                // some of the flyout menu items do this, however then the
                // second thing to do is VERY hard to code since these items
                // do not know whether they have the focus or not
               return;
            }

            Point mousePos = context.MouseEventArgs.Location;
            Rectangle bbox = new Rectangle(GlyphScreenPosition, base.ImageForDefaultState.Size);
            // Inside the glyph's box it stays still so the user can reach it; outside it follows
            // the cursor at a fixed offset.
            if (!bbox.Contains(mousePos))
            {
                if (mbCursorOverGlyph == true) // reset offset from last an event we left
                {
                    // The offset is the cursor's distance into the box, limited to the box size
                    // and negated. For example, leaving at x = 130 with the glyph at 100 and width
                    // 20 gives xShift = -20.
                    if (mousePos.X > GlyphScreenPosition.X)
                    {
                        xShift = mousePos.X - GlyphScreenPosition.X;
                        if (xShift > bbox.Width)
                            xShift = bbox.Width;
                        xShift *= -1;
                    }
                    else
                        xShift = 0;
                    if (mousePos.Y > GlyphScreenPosition.Y)
                    {
                        yShift = mousePos.Y - GlyphScreenPosition.Y;
                        if (yShift > bbox.Height)
                            yShift = bbox.Height;
                        yShift *= -1;
                    }
                    else
                        yShift = 0;
                }
                Point newMousePos = mousePos;
                newMousePos.Offset(xShift, yShift);
                GlyphScreenPosition = newMousePos;
                mbCursorOverGlyph = false;
            }
            else
                mbCursorOverGlyph = true;
        }

       // used to update the values in the FreewaySelCmdStateHDL
       public void SetActiveClickRegion(Point location, Size clkSz, Point visibleRegLocation, Size visibleRegSz)
       {
          // The click region offsets are relative to GlyphScreenPosition and are read by
          // IsInsideRegion.
          mxOffset = location.X; // x offset of the clickable region from the GlyphScreenPosition
          myOffset = location.Y; // ditto yOffset
          mClickRegionSize = clkSz;
          mGlyphVisibleRect = new Rectangle(visibleRegLocation, visibleRegSz);
          this.GlyphHdlItem.GlyphItemRegion = new Rectangle(location, clkSz);
       }

       /// <summary>
       /// Shows the flyout menu associated if this HDL glyph is active, i.e. it
       /// has been created for a paticular object
       /// </summary>
       public override void ShowFlyoutMenu()
       {
          // The glyph stops following the mouse while its flyout is open so the menu stays
          // reachable; HideFlyoutMenu resumes it.
          RemoveMouseMoveHandler();
          base.ShowFlyoutMenu();
       }
       public override void HideFlyoutMenu()
       {
          AddMouseMoveHandler();
          base.HideFlyoutMenu();
       }

       #region New methods 2010.10.29
       protected override bool IsInsideRegion(Point ScreenCursorPosition)
       {
          bool inside = false;
			 Point origin = GlyphScreenPosition;
          origin.Offset((int)mxOffset, (int)myOffset);
          Rectangle activeRegion = new Rectangle(origin, mClickRegionSize);
          if (activeRegion.Contains(ScreenCursorPosition))
          {
             inside = true;
          }
          return inside;
       }

       /// <summary>
       /// Hits use only the visible rectangle. It is set by SetActiveClickRegion and stays empty,
       /// giving no hits, until that method is called.
       /// </summary>
       public override HeadsUpDisplayItem GetHitItem(Point point)
       {
          HeadsUpDisplayItem item = null;
          if (mGlyphVisibleRect.Contains(point))
          {
             item = mGlyphHdlItem;
          }
          return item;
       }

       public bool IsOverVisibleImage(Point point)
       {
          return mGlyphVisibleRect.Contains(point);
       }
      #endregion

      #region FreewayHDLBase overrides
      protected override Point GlyphScreenPosition
      {
         get
         {
            return mGlyphScreenPosition;
         }
         set
         {
				Size s = base.ImageForDefaultState.Size;
            int width = s.Width;
            int height = base.ImageForDefaultState.Size.Height;
            // Flyout offset from the glyph origin: the visible width plus half the unused image
            // width. For example, an 80 wide image with a 40 wide visible part gives 60.
            int xActImgOffset = mGlyphVisibleRect.Width + (width - mGlyphVisibleRect.Width) / 2;
            int yActImgOffset = mGlyphVisibleRect.Height + (height - mGlyphVisibleRect.Height) / 2;

            // compute the screen coordinates of the mGlyphScreenPosition
            mGlyphScreenPosition = value;
            
            #region CAT-26421 and 26422
            // 1112012. tools chest/history browser performs a setter action
            // during a render without calling Invalidate
            Size displayAreaSize = (base.Application.ActiveDocument as ModelDocument).DefaultModelWindow.ClientWindowSize;
				// Level, initial, edit field and temporary shifts are all added after the raw
				// value is stored, so the getter returns the shifted position.
				int levelShiftX = mLevelShiftX + mxInitOffset + mHUDEditFieldShift + mTemporaryShiftX;
				int levelShiftY = mLevelShiftY + myInitOffset + mTemporaryShiftY;
				
				mGlyphScreenPosition.X += levelShiftX;
				mGlyphScreenPosition.Y += levelShiftY;

            // Set the screen position to the visible region in the glyph
            Rectangle clipRect = new Rectangle(mGlyphScreenPosition, base.ImageForRegions.Size);
            Bounds = clipRect;

            if (mGlyphFlyoutMenu != null && mGlyphStruct.FlyoutItems.Count > 0)
            {
               // position the flyout menu based on the position of the mGlyphVisibleRect within the whole image
               Point flyoutMenuPosition = new Point(mGlyphScreenPosition.X + xActImgOffset, mGlyphScreenPosition.Y + yActImgOffset);

               // required not to scroll off the bottom
               Size size = mGlyphStruct.FlyoutItems[0].mRegionImage.Size;
               Point bottomLeftFlyoutMenuCorner = mGlyphScreenPosition;
               // The menu's far corner is estimated as one item height per menu plus one extra,
               // and one item width to the right.
               bottomLeftFlyoutMenuCorner.Y += size.Height * (mGlyphStruct.NumFOutMenus + 1);
               bottomLeftFlyoutMenuCorner.X += size.Width;
               if (displayAreaSize.Height < bottomLeftFlyoutMenuCorner.Y) // flyout menu will bleed off the bottom of the drawing area, so instead display it on top
               {
                  // When the menu would pass the bottom of the window, it is moved up by the
                  // height of all menus.
                  flyoutMenuPosition.Y -= (size.Height * mGlyphStruct.NumFOutMenus);
               }
					if (displayAreaSize.Width < bottomLeftFlyoutMenuCorner.X)
					{
						flyoutMenuPosition.X -= (mGlyphVisibleRect.Width + size.Width);
					}
               mGlyphFlyoutMenu.GlyphFlyoutMenuPosition = flyoutMenuPosition;
            }
            #endregion
            // Invalidate clears the old bounds, and Document.Draw redraws at once, since some
            // callers set the position during a render.
            Invalidate(); // ensure that we clear out the old bounding box
            Document.Draw();
         }
      }
      #endregion
    }
}
