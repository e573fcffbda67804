/*
 * Builds the glyph menu entry for a body constraint option, pairing the option identifier with a
 * display string and a bitmap. The four static bitmaps are read from resources once, when the
 * class is first used, and GlyphMenuStruct picks among them by matching the option identifier.
 */
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using System.Drawing;
using FreewayObjectsResources = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources;

namespace Autodesk.Catalyst.Freeway.UI.RelationshipCommands.PlugIn
{
    /// <summary>
    /// Abstract with only static members, so it is never instantiated.
    /// </summary>
    public abstract class Statics
    {

        public static Bitmap Constrain_Coplanar_Bitmap = FreewayResource.Constrain_Coplanar;
        /// <summary>
        /// The Center option uses the concentric image.
        /// </summary>
        public static Bitmap Constrain_Center_Bitmap = FreewayResource.Constrain_Concentric;
        public static Bitmap Constrain_Parallel_Bitmap = FreewayResource.Constrain_Parallel;
        public static Bitmap Constrain_Perpendicular_Bitmap = FreewayResource.Constrain_Perpendicular;

        internal static FreewayOptionGlyphMenuStruct GlyphMenuStruct(string optionID)
        {
            // Ordinal, case-sensitive string comparisons, tried in order, so the first match wins;
            // passing the parallel resource string returns the parallel label and bitmap.
            if (optionID == FreewayObjectsResources.IDS_CONSTRAINT_TYPE_COPLANAR)
                return new FreewayOptionGlyphMenuStruct(optionID,
                                                   Resources.IDS_BODYCONSTRAINT_COPLANAR,
                                                   Constrain_Coplanar_Bitmap);
            else if (optionID == FreewayObjectsResources.IDS_CONSTRAINT_TYPE_CENTER)
                return new FreewayOptionGlyphMenuStruct(optionID,
                                                Resources.IDS_BODYCONSTRAINT_CENTER,
                                                Constrain_Center_Bitmap);
            else if (optionID == FreewayObjectsResources.IDS_CONSTRAINT_TYPE_PARALLEL)
                return new FreewayOptionGlyphMenuStruct(optionID,
                                                Resources.IDS_BODYCONSTRAINT_PARALLEL,
                                                Constrain_Parallel_Bitmap);
            else if (optionID == FreewayObjectsResources.IDS_CONSTRAINT_TYPE_PERPENDICULAR)
                return new FreewayOptionGlyphMenuStruct(optionID,
                                                Resources.IDS_BODYCONSTRAINT_PERPENDICULAR,
                                                Constrain_Perpendicular_Bitmap);

            // Any other identifier, including null, returns null, so callers must check for null.
            return null;
        }

    }
}
