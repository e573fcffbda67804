/*
 * Maps a constraint option identifier to a glyph menu entry that pairs the identifier with display
 * text, an icon and the position the caller supplies. The icons are read from resources into
 * static fields once, when the type is initialized. The same bitmap object is then passed to every
 * entry built for its identifier. Identifiers are compared in a fixed order and the first match
 * wins. An unknown identifier yields null.
 */
using System;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands.PlugIn
{
    using GlyphMenuStruct = Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayOptionGlyphMenuStruct;
    /// <summary>
    /// Abstract with a protected constructor, so it cannot be instantiated on its own; its members
    /// are used statically.
    /// </summary>
    internal abstract class Statics
    {
        #region Constructor
        protected Statics()
        {
        }
        #endregion
        
        /// <summary>
        /// The align entry uses the Constrain_Align resource, while delete uses its own
        /// GlyphHdlDeleteDefault resource.
        /// </summary>
        private static System.Drawing.Bitmap GlyphHdlAlignDefault   = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Constrain_Align;
        private static System.Drawing.Bitmap GlyphHdlDeleteDefault  = Autodesk.Catalyst.Freeway.Properties.FreewayResource.GlyphHdlDeleteDefault;
        private static System.Drawing.Bitmap Constrain_Angle_Icon   = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Constrain_Angle;
        private static System.Drawing.Bitmap Constrain_Center_Icon  = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Constrain_Center;
        private static System.Drawing.Bitmap Constrain_Flush_Icon   = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Constrain_Flush;
        private static System.Drawing.Bitmap Constrain_Mate_Icon    = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Constrain_Mate;
        private static System.Drawing.Bitmap Constrain_Tangent_Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Constrain_Tangent;

        /// <summary>
        /// String == compares by value and is case-sensitive. Mate and flush ids come from the
        /// sense-type resources, the others from the constraint-type resources. For example, the
        /// tangent constraint id returns the tangent text with Constrain_Tangent_Icon.
        /// </summary>
        internal static GlyphMenuStruct GlyphMenuStruct(System.String optionID, Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.GlyphPositionEnum glyphPosEnum)
        {
            if (optionID == Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                return new GlyphMenuStruct(optionID, 
                                           Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_MATE, 
                                           Constrain_Mate_Icon, 
                                           glyphPosEnum);

            if (optionID == Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH)
                return new GlyphMenuStruct(optionID, 
                                           Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH, 
                                           Constrain_Flush_Icon, 
                                           glyphPosEnum);

            if (optionID == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
                return new GlyphMenuStruct(optionID, 
                                            Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_ANGLE, 
                                            Constrain_Angle_Icon, 
                                            glyphPosEnum);

            if (optionID == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT)
                return new GlyphMenuStruct(optionID, 
                                          Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_TANGENT, 
                                          Constrain_Tangent_Icon, 
                                          glyphPosEnum);

            if (optionID == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER)
                return new GlyphMenuStruct(optionID, 
                                           Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_CENTER, 
                                           Constrain_Center_Icon, 
                                           glyphPosEnum);

            if (optionID == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN)
                return new GlyphMenuStruct(optionID, 
                                          Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_ALIGN, 
                                          GlyphHdlAlignDefault,
                                          glyphPosEnum);

            if (optionID == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE)
                return new GlyphMenuStruct(optionID, 
                                         Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_DELETE, 
                                         GlyphHdlDeleteDefault, 
                                         glyphPosEnum);

            // Reached when no identifier matches, so callers must handle a null entry.
            return null;
        }
    }
}
