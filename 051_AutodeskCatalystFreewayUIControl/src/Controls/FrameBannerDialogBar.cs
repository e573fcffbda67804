using System;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Windows;
using System.ComponentModel.Design;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
  public class  FrameBannerDialogBar : FrameBanner
  {

    //Defines how title is aligned to banner, default to center
    TextAlignment mTitleAlignment = TextAlignment.Center;

    /// <summary>
    /// Alignment of the title within the banner.
    /// </summary>
    public enum TextAlignment
    {
      Left,
      Center,
      Right
    }

    /// <summary>
    /// Title is aligned to the center of the banner.
    /// </summary>
    public TextAlignment TitleAlignment
    {
      get
      {
        return mTitleAlignment;
      }

      set
      {
        mTitleAlignment = value;
      }
    }

    //Defines how the buttons are aligned to banner, default is right alignment
    ButtonAlignment mBtnAlignment = ButtonAlignment.Right;
    /// <summary>
    /// Banner buttons are right aligned with some inset from the edge.
    /// </summary>
    public enum ButtonAlignment
    {
      Left,
      Right
    }

    public ButtonAlignment BtnAlignment
    {
      get
      {
        return mBtnAlignment;
      }

      set
      {
        mBtnAlignment = value;
      }
    }
 
    SimpleButton mCloseButton;
    public SimpleButton CloseButton { get { return mCloseButton; } }

    SimpleButton mOKButton;
    public SimpleButton OKButton { get { return mOKButton; } }

    Text mText; 
    public Text Text
    {
      get
      {
        return mText;
      }
    }

    public FrameBannerDialogBar(Frame frame, bool bCreateOK, bool bCreateClose)
        : base(frame)
    {

      mText = new Text( GlobalStorageProvider.Instance );
      mText.FontSize = 21;
      mText.Bold = true;
      mText.Typeface = "Segoe UI";
      mText.Color = Color.White;
      mText.VerticalAlignment = Text.VerticalTextAlignment.Center;
      mText.Alignment = Text.TextAlignment.Left;

      if (bCreateClose)
      {
        mCloseButton = new SimpleButton(this.HeadsUpDisplay);
        mCloseButton.SetImages(Statics.CloseHighlighted, Statics.CloseDefault );
      }

      if ( bCreateOK )
      {
        mOKButton = new SimpleButton( this.HeadsUpDisplay );
        mOKButton.SetImages(Statics.OKHighlighted, Statics.OKDefault);
      }

    }

    private void UpdateLayout()
    {
      if ((mOKButton != null) || (mCloseButton != null))
      {
        Point topLeft = Point.Empty;
        Point closeLocation = Point.Empty;
        Point OKLocation = Point.Empty;

        // Vertical midpoint of the banner; each button's Y is this minus half the button's height,
        // so the button is centred on the banner.
        int btnMiddleLeft = (int)(Extents.Location.Y + Extents.Height / 2f);
        int btnOffsetHeight = 0;
        bool bDualButtons = false;

        if ((mCloseButton != null) && (mOKButton != null))
        {
          bDualButtons = true;
        }

        Rectangle btnBounds = new Rectangle();
        // Single-button sizing comes from the OK button when it exists, otherwise from the close
        // button; with both, the OK button's extents are used.
        if (mOKButton != null)
        {
          btnBounds = mOKButton.Extents;
          btnOffsetHeight = (int)(mOKButton.Extents.Height / 2f);
        }
        else if (mCloseButton != null)
        {
          btnBounds = mCloseButton.Extents;
          btnOffsetHeight = (int)(mCloseButton.Extents.Height / 2f);
        }


        // Only the four header layouts are handled; any other layout leaves every location at
        // Point.Empty.
        switch (Frame.Layout)
        {
            //In each of the four frame layout cases, the close button is will always appear up
            //against the corner of the screen while the OK button will appear some padding
            //away from this corner.
            //The left or right label will be some padding from that borderline determined
            //by the banner layout.

          case FrameLayout.HeaderTopLeft:

            // Title starts 6 px in from the left edge and 2 px below the banner's vertical
            // midpoint.
            topLeft = new Point(Extents.Location.X + 6, btnMiddleLeft + 2);

            // The corner slot is 4 px in from the right edge. For example, X 0, width 300 and a 24
            // px button give 272.
            OKLocation = new System.Drawing.Point(Extents.Location.X + Extents.Width - btnBounds.Width - 4, btnMiddleLeft - btnOffsetHeight);

            if (bDualButtons )
            {
              // The second slot sits left of the corner slot. For example, X 0, width 300, 24 px
              // close and 24 px OK give 300 - 24 - 8 - 24 = 244.
              closeLocation = new System.Drawing.Point(Extents.Location.X + Extents.Width - mCloseButton.Extents.Width - 8 - OKButton.Extents.Width, btnMiddleLeft - btnOffsetHeight);
            }
            
            break;
          case FrameLayout.HeaderTopRight:

            // For right-hand layouts the title start is also 6 px in from the left edge, and the
            // title alignment offset is applied from there.
            topLeft = new Point(Extents.Location.X + 6, btnMiddleLeft + 2);

            // For right-hand layouts the corner slot is 4 px in from the left edge.
            OKLocation = new System.Drawing.Point(Extents.Location.X + 4, btnMiddleLeft - btnOffsetHeight);

            if (bDualButtons)
            {
              closeLocation = new System.Drawing.Point(Extents.Location.X + 8 + mCloseButton.Extents.Width , btnMiddleLeft - btnOffsetHeight);
            }

            break;
          case FrameLayout.HeaderBottomLeft:

            topLeft = new Point(Extents.Location.X + 6, btnMiddleLeft + 2);

            OKLocation = new System.Drawing.Point(Extents.Location.X + Extents.Width - btnBounds.Width - 4, btnMiddleLeft - btnOffsetHeight);

            if (bDualButtons)
            {
              closeLocation = new System.Drawing.Point(Extents.Location.X + Extents.Width - mCloseButton.Extents.Width - 8 - OKButton.Extents.Width, btnMiddleLeft - btnOffsetHeight);
            }
            
            break;
          case FrameLayout.HeaderBottomRight:

            topLeft = new Point(Extents.Location.X + 6, btnMiddleLeft + 2);

            OKLocation = new System.Drawing.Point(Extents.Location.X + 4, btnMiddleLeft - btnOffsetHeight);

            if (bDualButtons)
            {
              closeLocation = new System.Drawing.Point(Extents.Location.X + 8 + mCloseButton.Extents.Width, btnMiddleLeft - btnOffsetHeight);
            }

            break;

        }

        // Text size stays empty unless the display's window is a ModelWindow with a renderer, and
        // then no alignment offset is applied.
        Size textSize = new Size();
        ModelWindow window = HeadsUpDisplay.Window as ModelWindow;
        if ((window != null) && (window.Renderer != null))
        {
          Rectangle rc = window.Renderer.ComputeSize(mText);
          textSize = rc.Size;
        }

        if (!textSize.IsEmpty)
        {
          if (TitleAlignment == TextAlignment.Center)
          {
            // Centring shifts by half the leftover width. For example, width 300 and 100 px of
            // text shift the title by 100.
            topLeft.Offset((Extents.Width - textSize.Width) / 2, 0);
          }
          else if (TitleAlignment == TextAlignment.Right)
          {
            topLeft.Offset(Extents.Width - textSize.Width, 0);
          }
        }

        Point3d textLoc = new Point3d(topLeft.X, topLeft.Y, 0d);
        mText.Position = textLoc;

        //Code to handle the left aligned case of the buttons
        if (BtnAlignment == ButtonAlignment.Left)
        {
          OKLocation.Offset((-(Extents.Width - btnBounds.Width - 8)), 0);
          if (bDualButtons)
            closeLocation.X = OKLocation.X + mCloseButton.Extents.Width + 4;
        }

        if (bDualButtons)
        {
          // With two buttons the close button takes the corner slot and the OK button takes the
          // second slot.
          if (mCloseButton != null)
            mCloseButton.SetLocation(OKLocation);
          if (mOKButton != null)
            mOKButton.SetLocation(closeLocation);
        }
        else
        {
          // With one button, that button takes the corner slot.
          if (mOKButton != null)
            mOKButton.SetLocation(OKLocation);
          else if( mCloseButton != null)
            mCloseButton.SetLocation(OKLocation);
        }


      }
    }

    /// <summary>
    /// Draws only for a ModelHeadsUpDisplayDrawContext; any other context draws nothing.
    /// </summary>
    public override void Draw(HeadsUpDisplayDrawContext context )
    {

      ModelHeadsUpDisplayDrawContext drawContext = context as ModelHeadsUpDisplayDrawContext;
      if (drawContext != null)
      {
        // Every push here has a matching pop at the end of the method, so the hit-test and
        // attribute stacks stay balanced.
        drawContext.PushHitTestItem(this);

        // The opacity attribute is pushed only while this banner is the active item, and the pop
        // below tests the same condition.
        if (this == HeadsUpDisplay.ActiveItem)
        {
          OpacityAttribute opacity = OpacityAttribute.AbsoluteAlmostOpaque;
          drawContext.PushAttribute(opacity);
        }


        // Layout is recomputed on every draw, so changes to the frame, title or alignment show
        // without an explicit relayout.
        this.UpdateLayout();

        //Draw the new banner frame.
        base.Draw(context);
        drawContext.Draw(mText);
        //The button only has transparent pixels so force it to always draw opaque.
        if ((mCloseButton != null))
          drawContext.DrawOpaqueIfActive(mCloseButton);

        if ((mOKButton != null))
          drawContext.DrawOpaqueIfActive(mOKButton);



        if (this == HeadsUpDisplay.ActiveItem)
        {
          drawContext.PopAttribute();
        }


        drawContext.PopHitTestItem();
      }


    }

    /// <summary>
    /// Draws the banner frame under the knock-out attribute, without the title or the buttons.
    /// </summary>
    public override void DrawKnockOut(HeadsUpDisplayDrawContext context )
    {
      ModelHeadsUpDisplayDrawContext drawContext = context as ModelHeadsUpDisplayDrawContext;
      if (drawContext != null)
      {
        drawContext.PushAttribute(KnockOutAttribute.Default);

        //Make sure the portions of other HUD items also get knocked out.
        this.UpdateLayout();
        base.Draw(context);

        drawContext.PopAttribute();
      }
    }

    /// <summary>
    /// Highlight and click are ignored here; button behaviour is left to the buttons themselves.
    /// </summary>
    public override void OnHighlightBegin(PathedObject pathToObject) { }
    public override void OnHighlightEnd(PathedObject pathToObject) { }
    public override void OnClick(PathedObject pathToObject) { }


    public string Title
    {
      get
      {
        return mText.Message;
      }
      set
      {
        mText.Message = value;
      }
    }

    public override bool IsSelectable
    {
      get 
      {
        return false;
      }
    }

    /// <summary>
    /// The same image is passed for both image states.
    /// </summary>
    public override void Initialize()
    {
      //The framebanner has only one image which is stretched around the frame perimeter
      //during the actual drawing.
      base.SetImages(Statics.FrameTitleTop, Statics.FrameTitleTop);
    }

    /// <summary>
    /// Sets the default sizing and locations for the banner as well as its embedded background control.
    /// </summary>
    public override void PerformInitialLayout()
    {
      //Initially size the banner/frame the maximum the window size and offset to ensure placement as top left.
      int width = Math.Max(this.Frame.Background.Extents.Width, this.Frame.Banner.Extents.Width);
      // Banner height plus background height gives the frame height, and the width is the wider of
      // the two.
      int height = this.Frame.Background.Extents.Height + this.Frame.Banner.Extents.Height;

      this.Frame.Extents = new Rectangle(this.Frame.Extents.Location, new Size(width, height));

      PerformLayout();
    }

    public override void PerformLayout()
    {
      // Only the top-left and bottom-left layouts set positions here; the right-hand layouts leave
      // the banner and background unchanged.
      switch (Frame.Layout)
      {
        case FrameLayout.HeaderTopLeft:

          //4 layouts are the same, except
          // Header always must be the same height.
          // Background size must be larger than content size

          //StatusBar: Always make sure top of the object is the same as the top of banner.
          this.SetLocation(this.Frame.Extents.Location);

          //If there is a background, then an overall larger size needs to be set.
          // x origin = banner.x origin
          // y origin = banner.y origin + this.height of banner.
          // cx = background.cx;
          // cy = banner.y origin + background.height;

           Point backgroundOrigin = this.Extents.Location;
           // The background starts directly below the banner and takes the rest of the frame's
           // height.
           backgroundOrigin.Offset(0, this.Extents.Height);


           Size backgroundSize = new Size(this.Frame.Extents.Width, this.Frame.Extents.Height -  this.Extents.Height );
           Rectangle backgroundRect = new Rectangle( backgroundOrigin, backgroundSize);

           Frame.Background.Extents = backgroundRect;

           break;
         case FrameLayout.HeaderBottomLeft:

          //StatusBar: Always make sure the bottom of object is the same as the bottom of banner.
          Point pt =  new Point(Frame.Extents.Left, Frame.Extents.Bottom - this.Extents.Height );
          this.SetLocation(pt);

          Point bgpt = Frame.Extents.Location;
          Size bgsize = new Size(Frame.Extents.Width, Frame.Extents.Height - this.Extents.Height);
          Rectangle bgrc = new Rectangle(bgpt, bgsize);
          Frame.Background.Extents = bgrc;

          break;
          case FrameLayout.HeaderBottomRight:
           break;
        case FrameLayout.HeaderTopRight:
          break;
      }
    }

    public override Point Accomodate(Size requestedSize, int requestedPadding)
    {
      // Total size is the content plus background margins plus the requested padding on both
      // sides. For example, margins of 5 on every side, padding 10 and content 200x100 give
      // 230x130 before the banner is added.
      Margins padding = Frame.Background.Margins;
      Size totalSize = new Size(padding.Left + padding.Right + (2 * requestedPadding) + requestedSize.Width,
          padding.Top + padding.Bottom + (2 * requestedPadding) + requestedSize.Height);
      // The width is then replaced by the larger of that total width and the banner width.
      totalSize.Width = Math.Max(totalSize.Width, this.Extents.Width);
      // The banner height is added so the content area sits beside the banner, not under it.
      totalSize.Height += this.Extents.Height;
     
           Rectangle frameRect = new Rectangle(Frame.Extents.Location, totalSize );
           // The frame keeps its location and only its size changes.
           Frame.Extents = frameRect;

          //Given the new size of the frame, return the correct location to begin adding new controls from
          Point childStartingPt = Point.Empty;
          switch (Frame.Layout)
          {
            case FrameLayout.HeaderTopLeft:
              // Header-top layouts start the content below the banner.
              childStartingPt = new Point(padding.Left + requestedPadding,
                 this.Extents.Height + padding.Top + requestedPadding);
              break;
            case FrameLayout.HeaderTopRight:
              childStartingPt = new Point(padding.Left + requestedPadding,
                 this.Extents.Height + padding.Top + requestedPadding);
              break;
            case FrameLayout.HeaderBottomLeft:
              // Header-bottom layouts start the content at the top of the frame, because the
              // banner sits below it.
              childStartingPt = new Point(padding.Left + requestedPadding,
                 padding.Top + requestedPadding);
              break;
            case FrameLayout.HeaderBottomRight:
              childStartingPt = new Point(padding.Left + requestedPadding,
                 padding.Top + requestedPadding);
              break;
          }

          //Frame was sized from upper left, so the accomodated add offset needs to be offset from upper left.
          childStartingPt.Offset(this.Frame.Extents.Location);

          // Returns Point.Empty plus the frame location for any layout outside the four handled
          // cases.
          return childStartingPt;
      }
  }

}
