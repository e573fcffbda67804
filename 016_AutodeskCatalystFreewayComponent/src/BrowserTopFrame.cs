/*
 * Draws the header bar across the top of a browser: a gradient frame with a bold title on the
 * left. Outside the favorite-folders browser, it also holds close, info, favorite-folders and
 * feature-nodes buttons. The constructor registers the frame and those buttons as frame gadgets
 * and measures the title once. SetPosition lays the buttons out from right to left inside the
 * frame each time it moves. GetDrawDisplayList builds the frame and title items on each draw, and
 * Dispose releases the buttons and the text.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Point3d = Autodesk.Catalyst.Components.Core.Math.Point3d;
using Vector3d = Autodesk.Catalyst.Components.Core.Math.Vector3d;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using ComponentsDrawing = Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.Components.Slicer;

namespace Autodesk.Catalyst.Freeway.Components.Browser {
  public class BrowserTopFrame : BrowserGadget, IDisposable {
    /// <summary>
    /// Horizontal inset, in pixels, between the frame's left edge and the title.
    /// </summary>
    private static readonly int mTextPadding = 12;
    private ComponentsDrawing.Text mText;
    private System.Drawing.Size mTextSize = System.Drawing.Size.Empty;
    /// <summary>
    /// Computed once in the constructor from the frame height and the measured text height, so a
    /// title change afterwards is not measured again.
    /// </summary>
    private int mTextVerticalOffset; // centralise the text vertically

    public BrowserCloseButton CloseButton { get; set; }
    public BrowserInfoButton InfoButton { get; set; }
    public ToggleFavFoldersButton ToggleFavFoldersButton { get; set; }
    public ToggleFeatureNodesButton ToggleFeatureNodesButton { get; set; }

    public BrowserTopFrame(BrowserTree b)
      : base(b) {
      mText = new ComponentsDrawing.Text(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance, "Probe");
      // The frame registers itself before its buttons, so it comes ahead of them in FrameGadgets.
      this.Browser.FrameGadgets.Add(this);

      this.SetImages(null, null);

      this.Extents = new Rectangle(0, 0, BrowserTree.msTopFrameWidth, BrowserTree.msTopFrameHeight);
      mbHidden = false;
      // In the favorite-folders browser the buttons stay null. SetPosition and Dispose check each
      // one for null and skip it.
      if (b is FavoriteFolders) {
        mText.Message = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.IDS_TOP_FRAME_FAVORITE_FOLDER;
      } else {
        mText.Message = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.IDS_TOP_FRAME_PART_FOLDER;
        CloseButton = new BrowserCloseButton(b);
        InfoButton = new BrowserInfoButton(b);
        this.ToggleFavFoldersButton = new ToggleFavFoldersButton(b);
        this.ToggleFeatureNodesButton = new ToggleFeatureNodesButton(b);
        this.Browser.FrameGadgets.Add(CloseButton);
        this.Browser.FrameGadgets.Add(InfoButton);
        this.Browser.FrameGadgets.Add(this.ToggleFavFoldersButton);
        this.Browser.FrameGadgets.Add(this.ToggleFeatureNodesButton);
      }
      // These font settings must be set before measuring below, since the measured size depends on
      // them.
      mText.FontSize = 15;
      mText.Typeface = "Segoe UI";
      mText.Color = Shapes.TextColor;
      mText.Alignment = ComponentsDrawing.Text.TextAlignment.Left;
      mText.VerticalAlignment = ComponentsDrawing.Text.VerticalTextAlignment.Top;
      mText.Bold = true;

      // compute the text size and the vertical offset to centralise the text
      ModelWindow mw = this.Browser.BrowserWindow as ModelWindow;
      mTextSize = mw.Renderer.ComputeSize(mText).Size;
      // For example, a 40-pixel frame with 20-pixel text gives an offset of 10, which centers the
      // text vertically.
      mTextVerticalOffset = (Extents.Height - mTextSize.Height) / 2;
    }

    public override void SetPosition(Point position) {
      base.SetPosition(position);
      var parentExtents = this.Extents;
      Rectangle closeExtents = new Rectangle();
      Rectangle infoExtents = new Rectangle();
      int offset = 0;
      Point closeButtonPos = new Point(0, 0), infoButtonPos = new Point(0, 0), favButtonPos = new Point(0, 0);

      if (this.CloseButton != null) {
        closeExtents = this.CloseButton.Extents;
        // Each button is centered vertically in the frame. For example, frame height 30 and button
        // height 20 give an offset of 5, so the close button sits 5 pixels in from the right edge
        // and 5 down from the top.
        offset = (parentExtents.Height - closeExtents.Height) / 2;
        closeButtonPos.X = parentExtents.Right - closeExtents.Width - offset;
        closeButtonPos.Y = parentExtents.Top + offset;
        this.CloseButton.SetPosition(closeButtonPos);
      }
      if (this.InfoButton != null) {
        infoExtents = this.InfoButton.Extents;
        offset = (parentExtents.Height - infoExtents.Height) / 2;
        // The info button's right edge meets the close button's left edge. The favorite-folders
        // and feature-nodes buttons chain leftward the same way from the button before them.
        infoButtonPos.X = closeButtonPos.X - infoExtents.Width;
        infoButtonPos.Y = parentExtents.Top + offset;
        this.InfoButton.SetPosition(infoButtonPos);
      }
      if (this.ToggleFavFoldersButton != null) {
        var extent = this.ToggleFavFoldersButton.Extents;
        offset = (parentExtents.Height - extent.Height) / 2;
        favButtonPos = new Point(infoButtonPos.X - extent.Width, parentExtents.Top + offset);
        this.ToggleFavFoldersButton.SetPosition(favButtonPos);
      }
      if (this.ToggleFeatureNodesButton != null) {
        var extent = this.ToggleFeatureNodesButton.Extents;
        offset = (parentExtents.Height - extent.Height) / 2;
        var buttonPos = new Point(favButtonPos.X - extent.Width, parentExtents.Top + offset);
        this.ToggleFeatureNodesButton.SetPosition(buttonPos);
      }
    }
    public override bool GadgetHitTest(Point p) {
      // The frame never claims a hit itself. Clicks are left to its buttons, which are separate
      // entries in FrameGadgets.
      return false;
    }

    public override DisplayList GetDrawDisplayList() {
      DisplayList dList = new DisplayList(this.Browser.Document.ActiveModelSheet.Scene);

      // Compute Persistent Colors.
      Color fillColor =
          Shapes.TransparentColor(Shapes.NodeBackgroundColor, (float)Math.Sqrt(this.Browser.Opacity));
      Color backColor =
          Shapes.TransparentColor(Shapes.NodeOutlineColor, (float)Math.Sqrt(this.Browser.Opacity));
      Color fadeColor =
          Shapes.TransparentColor(Shapes.NodeOutlineFadingColor, (float)Math.Sqrt(this.Browser.Opacity));

      // Persistent Gradient Fill Position.
      Triangles quad = Shapes.NodeFrameBox(this.Extents, fillColor, backColor, fadeColor);

      // Draw to void.
      DisplayListItem drawable = new DisplayListItem(quad);
      // The frame and the title share the browser's display attributes, and the frame is added
      // first so the text draws over it.
      drawable.Attributes = this.Browser.DisplayAttributes;
      dList.Add(drawable);

      ModelWindow mw = this.Browser.BrowserWindow as ModelWindow;
      Rectangle rect = mw.Renderer.ComputeSize(mText);
      Size size = rect.Size;
      // The title is placed mTextPadding in from the left and lowered by the offset computed in
      // the constructor.
      mText.Position = new Point3d(this.Extents.Left + mTextPadding,
        this.Extents.Top + mTextVerticalOffset, 0);
      DisplayListItem drawable2 = new DisplayListItem(mText);

      drawable2.Attributes = this.Browser.DisplayAttributes;
      dList.Add(drawable2);

      return dList;
    }

    public void Dispose() {
      // The frame has no finalizer work of its own, so finalization is suppressed once the buttons
      // and text are released.
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected override void Dispose(bool disposing) {
      // Each member is set to null after disposal, so a second Dispose call skips it.
      if (CloseButton != null) {
        this.CloseButton.Dispose();
        this.CloseButton = null;
      }
      if (InfoButton != null) {
        this.InfoButton.Dispose();
        this.InfoButton = null;
      }
      if (this.ToggleFavFoldersButton != null) {
        this.ToggleFavFoldersButton.Dispose();
        this.ToggleFavFoldersButton = null;
      }
      if (mText != null) {
        mText.Dispose();
        mText = null;
      }
    }
  }
}
