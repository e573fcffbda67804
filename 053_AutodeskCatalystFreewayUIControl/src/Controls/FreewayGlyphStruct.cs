/*
 * Holds the construction data for a glyph: id, default, highlight and region images, 3D position
 * and, optionally, a parent object exposed through IGlyphStructure.ParentEntity. The icon-based
 * constructor starts from the single-handle images at the origin and then swaps in the image set
 * for the given capsule position. The other two constructors use the caller's images as given.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.OverlayControls.Glyph;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls
{
    public class FreewayGlyphStruct : GlyphStruct, IGlyphStructure
    {
        private object mParentEntity;

        /// <summary>
        /// The default image is passed to the base twice, once as the default and once as the
        /// region image.
        /// </summary>
        public FreewayGlyphStruct(
            Bitmap defaultImage,
            Bitmap highlightImage,
            Point3d position3D,
            string id,
            IGlyphableObject parent)
            : base(
                id,
                defaultImage,
                highlightImage,
                defaultImage,
                position3D)
        {
            // The parent is kept only as an object, so ParentEntity hands it back untyped. The
            // four-argument constructor leaves it null.
            this.mParentEntity = parent;
        }

        public FreewayGlyphStruct(
            Bitmap defaultImage,
            Bitmap highlightImage,
            Point3d position3D,
            string id)
            : base(
                id,
                defaultImage,
                highlightImage,
                defaultImage,
                position3D)
        {
        }

        /// <summary>
        /// Constructs a new glyph
        /// </summary>
        /// <param name="uniqueId">Unique ID of glyph</param>
        /// <param name="icon">Icon of glyph</param>
        /// <param name="glyphPosEnum">Position for rendering</param>
        public FreewayGlyphStruct(string uniqueId, Bitmap icon, GlyphPositionEnum glyphPosEnum)
            : base(
                uniqueId,
                Plugin.Statics.GlyphHdlDefault,
                Plugin.Statics.GlyphHdlHighlight,
                Plugin.Statics.GlyphHdlDefault,
                Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin)
        {
            // mIcon is set on the base field before the background images are chosen.
            mIcon = icon;
            // Replaces the single-handle images just passed to the base. A position that matches
            // none of the four branches keeps them.
            UpdateBackgroundImages(glyphPosEnum);
        }

        #region IGlyphStructure Members
        /// <summary>
        /// Settable after construction, so a structure built without a parent can be linked to one
        /// later.
        /// </summary>
        public object ParentEntity
        {
            get
            {
                return mParentEntity;
            }
            set
            {
                mParentEntity = value;
            }
        }

        /// <summary>
        /// Each branch sets the default and region images to the same bitmap and the highlight to
        /// its matching pair. These are the same pairs FreewayGlyph.UpdateBackgroundImages applies
        /// to a live glyph.
        /// </summary>
        private void UpdateBackgroundImages(GlyphPositionEnum posEnum)
        {
            if (posEnum == GlyphPositionEnum.eLeftInCapsule)
            {
                HdlDefaultImg = Plugin.Statics.GlyphLeftHdlDefault;
                HdlHighlightImg = Plugin.Statics.GlyphLeftHdlHighlight;
                HdlRegionImg = Plugin.Statics.GlyphLeftHdlDefault;
            }
            else if (posEnum == GlyphPositionEnum.eCenterInCapsule)
            {
                HdlDefaultImg = Plugin.Statics.GlyphCenterHdlDefault;
                HdlHighlightImg = Plugin.Statics.GlyphCenterHdlHighlight;
                HdlRegionImg = Plugin.Statics.GlyphCenterHdlDefault;
            }
            else if (posEnum == GlyphPositionEnum.eRightInCapsule)
            {
                HdlDefaultImg = Plugin.Statics.GlyphRightHdlDefault;
                HdlHighlightImg = Plugin.Statics.GlyphRightHdlHighlight;
                HdlRegionImg = Plugin.Statics.GlyphRightHdlDefault;
            }
            else if (posEnum == GlyphPositionEnum.eSingle)
            {
                HdlDefaultImg = Plugin.Statics.GlyphHdlDefault;
                HdlHighlightImg = Plugin.Statics.GlyphHdlHighlight;
                HdlRegionImg = Plugin.Statics.GlyphHdlDefault;
            }
        }
        #endregion
    }
}
