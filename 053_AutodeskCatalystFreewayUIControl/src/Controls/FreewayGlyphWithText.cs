/*
 * Draws a caption on top of a selectable command-state glyph. Both constructors give the caption
 * the same font, colour and alignment. Only the first stores a text placement. On every draw,
 * GetDrawDisplayList takes the base glyph's display list, or a new one if there is none. It then
 * recomputes the caption's screen position through ComputeMargins from the placement and the
 * glyph's current screen position, and appends the caption last.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Size = System.Drawing.Size;
using System.Drawing;
using System;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls
{
    /// <summary>
    /// HeadsUpDisplay representation of a single interactive HeadsUpDisplay Item
    /// with a text caption
    /// </summary>
    public class FreewayGlyphWithText : FreewaySelCmdStateGlyph
    {
        private Text mText;
        /// <summary>
        /// Chooses which horizontal margin ComputeMargins applies; the second constructor leaves it
        /// at the enum's zero value.
        /// </summary>
        protected FreewayGlyphTextPlacement mTextPlacement;

        public FreewayGlyphWithText(Application app, FreewayGlyphStruct glyphStruct, String captionText,
            FreewayGlyphTextPlacement style) :
            base(app, glyphStruct)
        {
            // The caption starts at the glyph's 3D position, but every draw overwrites this with
            // the screen point from ComputeMargins.
            mText = new Text(GlobalStorageProvider.Instance, captionText);
            mText.FontSize = 15;
            mText.Typeface = "Segoe UI";
            mText.Color = Color.FromArgb(254, 255, 255, 255);
            mText.Alignment = Text.TextAlignment.Center;
            mText.VerticalAlignment = Text.VerticalTextAlignment.Bottom;
            mText.Bold = false;
            mText.Position = Glyph3DPosition;
            mTextPlacement = style;
            mGlyphIcon = null;
        }

        /// <summary>
        /// Unlike the other constructor, this one never assigns mTextPlacement, so ComputeMargins
        /// works from whatever member has the enum's zero value.
        /// </summary>
        public FreewayGlyphWithText(Application app, FreewayGlyphStruct glyphStruct, String captionText) :
            base(app, glyphStruct)
        {
            mText = new Text(GlobalStorageProvider.Instance, captionText);
            mText.FontSize = 15;
            mText.Typeface = "Segoe UI";
            mText.Color = Color.FromArgb(254, 255, 255, 255);
            mText.Alignment = Text.TextAlignment.Center;
            mText.VerticalAlignment = Text.VerticalTextAlignment.Bottom;
            mText.Bold = false;
            mText.Position = Glyph3DPosition;
            mGlyphIcon = null;
        }

        public void UpdateGlyphGraphicsText(string text)
        {
            mText.Message = text;
        }

        /// <summary>
        /// Offsets the caption from the glyph's base screen position by fractions of the image size
        /// plus any temporary shift. For a 40x50 image, Centered gives (20, 20), LeftAligned (0,
        /// 20) and RightAligned (34, 20). A placement outside these cases leaves both margins at
        /// zero. Z is always 0.
        /// </summary>
        protected virtual Point3d ComputeMargins()
        {
            double marginX = 0.0;
            double marginY = 0.0;

            switch (mTextPlacement)
            {
                case FreewayGlyphTextPlacement.Centered:
                    marginX = 0.5 * GlyphNewImageSize.Width;
                    marginY = 0.40 * GlyphNewImageSize.Height;
                    break;
                case FreewayGlyphTextPlacement.LeftAligned:
                    marginY = 0.40 * GlyphNewImageSize.Height;
                    break;
                case FreewayGlyphTextPlacement.RightAligned:
                    marginX = 0.85 * GlyphNewImageSize.Width;
                    marginY = 0.40 * GlyphNewImageSize.Height;
                    break;
            }
            return new Point3d(GlyphBaseScreenPosition.X + mTemporaryShiftX + marginX,
                   GlyphBaseScreenPosition.Y + mTemporaryShiftY + marginY, 0);
        }

        /// <summary>
        /// A null context yields null and nothing is drawn. Otherwise the caption is added even
        /// when the base returns no list, by building an empty list on the active sheet's scene.
        /// </summary>
        protected override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            DisplayList parentList = null;
            if (modelDrawContext != null)
            {
                parentList = base.GetDrawDisplayList(modelDrawContext);
                if (parentList == null)
                {
                    parentList = new DisplayList((modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet).Scene);
                }
                // Text is drawn in front of the glyph and backplane
                Window window = modelDrawContext.ModelWindow;
                // The position is recomputed on every draw, so the caption follows shifts of the
                // glyph without a separate update call.
                mText.Position = ComputeMargins();
                DisplayListItem item = new DisplayListItem(mText);
                item.Attributes = GetAttributes();
                parentList.Add(item);
            }
            return parentList;
        }

        #region Properties
        protected Text Text
        {
            get { return mText; }
            set { mText = value; }
        }
        #endregion
    }
}
