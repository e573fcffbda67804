namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands.PlugIn
{
    using System.Drawing;
    using Autodesk.Catalyst.Components.Framework.Utility;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.Components.Requests;
    using Autodesk.Catalyst.Freeway.Properties;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework;
    using Autodesk.Catalyst.Freeway.UI.BodyModificationCommands;
    using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common;
    using Autodesk.Catalyst.Components.Framework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Components.OverlayControls;
    using Autodesk.Catalyst.Components.Model;
    using Autodesk.Catalyst.Components.Adorners;
    using Autodesk.Catalyst.Freeway.Components.Browser;
    using Autodesk.Catalyst.Freeway.Components.FIFeatureRequests;
    using Autodesk.Catalyst.Components.Display.Utilities;

    /// <summary>
    /// This class used to load resources like icons, text and glyph
    /// </summary>
    internal abstract class Statics
    {
        #region Static member Variables              

        /// <summary>
        /// Loaded once when the class is first touched and shared by all callers; disposing either
        /// bitmap would affect every later menu built from it.
        /// </summary>
        public static Bitmap One_Side_Icon = FreewayResource.One_Left_Side;
        public static Bitmap Symmetric_Icon = FreewayResource.Symmetric;
        #endregion

        #region Internal Methods
        /// <summary>
        /// Represents the option menu item glyph properties as sub item.
        /// </summary>
        /// <param name="optionID">The option ID for option item</param>
        /// <param name="glyphPosEnum">The glyph position in the menu</param>
        /// <returns>The menu glyph properties for the option item</returns>
        internal static FreewayOptionGlyphMenuStruct GlyphMenuStruct(string optionID, GlyphPositionEnum glyphPosEnum)
        {
            // Option IDs are matched by value against the resource strings, so an ID from another
            // culture's resources or any unknown ID falls through to null.
            if (optionID == SurfaceCommands.Properties.Resources.IDS_ONE_SIDE)
            {
                // The one-sided label reuses the option ID resource itself as its glyph text.
                return new FreewayOptionGlyphMenuStruct(optionID,
                    SurfaceCommands.Properties.Resources.IDS_ONE_SIDE,
                    One_Side_Icon,
                    glyphPosEnum);
            }

            // The symmetric label comes from the command framework's shared glyph text rather than
            // from this project's resources, unlike the one-sided case.
            if (optionID == SurfaceCommands.Properties.Resources.IDS_SYMMETRIC)
            {
                // Both choices share the static bitmaps, so every menu item using a given icon
                // holds the same Bitmap instance.
                return new FreewayOptionGlyphMenuStruct(optionID,
                    CommandFramework.Properties.CommandFrameworkRes.IDS_GLYPH_TEXT_SYMMETRIC,
                    Symmetric_Icon,
                    glyphPosEnum);
            }

            // Glyph is not required.
            return null;
        }
        #endregion
    }
}
