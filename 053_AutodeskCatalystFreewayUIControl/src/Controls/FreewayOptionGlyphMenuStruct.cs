/*
 * Describes one option of a glyph flyout menu: unique id, menu text, optional icon and handle
 * images. Every constructor passes true and the flyout default, highlight and default images to
 * the base. It also passes either the single-handle pair or caller-supplied handle images. The
 * constructors taking a GlyphPositionEnum then call UpdateBackgroundImages, which assigns the
 * handle images for that capsule position; the others keep what went to the base.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.OverlayControls.Glyph;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls
{
    /// <summary>
    /// Represents glyph menu option
    /// </summary>
    public class FreewayOptionGlyphMenuStruct : GlyphFlyoutMenuItemStruct, IGlyphStructure
    {
        /// <summary>
        /// Icon option without a position. It keeps the single-handle images passed to the base.
        /// </summary>
        public FreewayOptionGlyphMenuStruct(string uniqueId, string menuText, Bitmap icon)
            : base(
            uniqueId,
            true,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphFOutHighlight,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphHdlDefault,
            Plugin.Statics.GlyphHdlHighlight)
        {
            mMenuText = menuText;
            mIcon = icon;
        }

        public FreewayOptionGlyphMenuStruct(string uniqueId, string menuText, Bitmap icon, GlyphPositionEnum posEnum)
            : base(
            uniqueId,
            true,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphFOutHighlight,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphHdlDefault,
            Plugin.Statics.GlyphHdlHighlight)
        {
            mMenuText = menuText;
            mIcon = icon;
            UpdateBackgroundImages(posEnum);
        }

        /// <summary>
        /// Passes the caller's handle images to the base. UpdateBackgroundImages then assigns
        /// mHdlDefault and mHdlHighlight for any of the four known positions, so the position
        /// decides the final pair whenever it matches one of them.
        /// </summary>
        public FreewayOptionGlyphMenuStruct(string uniqueId, string menuText, Bitmap hldDef, Bitmap hldHilite, GlyphPositionEnum posEnum)
            : base(
            uniqueId,
            true,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphFOutHighlight,
            Plugin.Statics.GlyphFOutDefault,
            hldDef,
            hldHilite)
        {
            mMenuText = menuText;
            // No icon is kept for this option, so only its text and images describe it.
            mIcon = null;
            UpdateBackgroundImages(posEnum);
        }

        /// <summary>
        /// Text-only option that uses the single-handle images, with no position adjustment.
        /// </summary>
        public FreewayOptionGlyphMenuStruct(string uniqueId, string menuText)
            : base(
            uniqueId,
            true,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphFOutHighlight,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphHdlDefault,
            Plugin.Statics.GlyphHdlHighlight)
        {
            mMenuText = menuText;          
            mIcon = null;
        }

        public FreewayOptionGlyphMenuStruct(string uniqueId, string menuText, GlyphPositionEnum posEnum)
            : base(
            uniqueId,
            true,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphFOutHighlight,
            Plugin.Statics.GlyphFOutDefault,
            Plugin.Statics.GlyphHdlDefault,
            Plugin.Statics.GlyphHdlHighlight)
        {
            mMenuText = menuText;
            mIcon = null;
            UpdateBackgroundImages(posEnum);
        }

        /// <summary>
        /// Unlike the version in FreewayGlyphStruct, only the default and highlight handle images
        /// are set here; no region image is touched. A position outside the four handled values
        /// leaves both images as they were.
        /// </summary>
        private void UpdateBackgroundImages(GlyphPositionEnum posEnum)
        {
            if (posEnum == GlyphPositionEnum.eLeftInCapsule)
            {
                mHdlDefault = Plugin.Statics.GlyphLeftHdlDefault;
                mHdlHighlight = Plugin.Statics.GlyphLeftHdlHighlight;
            }
            else if (posEnum == GlyphPositionEnum.eCenterInCapsule)
            {
                mHdlDefault = Plugin.Statics.GlyphCenterHdlDefault;
                mHdlHighlight = Plugin.Statics.GlyphCenterHdlHighlight;
            }
            else if (posEnum == GlyphPositionEnum.eRightInCapsule)
            {
                mHdlDefault = Plugin.Statics.GlyphRightHdlDefault;
                mHdlHighlight = Plugin.Statics.GlyphRightHdlHighlight;
            }
            else if (posEnum == GlyphPositionEnum.eSingle)
            {
                mHdlDefault = Plugin.Statics.GlyphHdlDefault;
                mHdlHighlight = Plugin.Statics.GlyphHdlHighlight;
            }
        }
    }
}
