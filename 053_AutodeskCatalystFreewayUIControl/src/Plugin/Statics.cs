/*
 * Turns glyph and menu option IDs into the structs that glyph controls draw, using bitmaps loaded
 * from resources when the class is first used. GlyphStruct and GlyphMenuStruct first compare the
 * ID with a fixed set of known IDs. Any other ID is looked up in the application's command
 * manager, and the image and label come from the ribbon control bound to that command through
 * ExtractInfoForCommand. Both methods return null when the ID is neither known nor a registered
 * command.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Display.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin
{
    public abstract class Statics
    {
        #region Bitmaps
        /// <summary>
        /// These static fields are set once when the type is initialised and are not readonly, so
        /// reassigning one changes what every later GlyphStruct or GlyphMenuStruct call returns.
        /// </summary>
        public static Bitmap GlyphHdlDefault = FreewayResource.Glyph_Single_Idle;
        public static Bitmap GlyphHdlHighlight = FreewayResource.Glyph_Single_Select;

        public static Bitmap GlyphCenterHdlDefault = FreewayResource.Glyph_Center_Idle;
        public static Bitmap GlyphCenterHdlHighlight = FreewayResource.Glyph_Center_Select;

        public static Bitmap GlyphLeftHdlDefault = FreewayResource.Glyph_Left_Idle;
        public static Bitmap GlyphLeftHdlHighlight = FreewayResource.Glyph_Left_Select;

        public static Bitmap GlyphRightHdlDefault = FreewayResource.Glyph_Right_Idle;
        public static Bitmap GlyphRightHdlHighlight = FreewayResource.Glyph_Right_Select;

        public static Bitmap GlyphFOutDefault = FreewayResource.GlyphFOutMenuDefBkg;
        public static Bitmap GlyphFOutHighlight = FreewayResource.GlyphFOutMenuHiliteBkg;
        public static Bitmap Profile_Glyph_Icon = FreewayResource.Profile_Glyph;
        public static Bitmap ToggleToPreviewPlane = FreewayResource.go_previous;
        public static Bitmap ToggleToNextPlane = FreewayResource.go_next;
        public static Bitmap LockPlane = FreewayResource.LockGrid;
        public static Bitmap UnLockPlane = FreewayResource.UnlockGrid;
        /// <summary>
        /// Icon resources are converted once into 16x16 bitmaps through ImageCacheManager, so the
        /// menu entries get the same-sized images each time.
        /// </summary>
        public static Bitmap Extrude_Icon = ImageCacheManager.GetImageFromIcon(FreewayResource.Design_Extrude16, new Size(16, 16));
        public static Bitmap Revolve_Icon = ImageCacheManager.GetImageFromIcon(FreewayResource.Design_Revolve16, new Size(16, 16));
        public static Bitmap Sweep_Icon = ImageCacheManager.GetImageFromIcon(FreewayResource.Design_Sweep16, new Size(16, 16));
        public static Bitmap Loft_Icon = ImageCacheManager.GetImageFromIcon(FreewayResource.Design_Loft16, new Size(16, 16));
        public static Bitmap ReorientSketch_Icon = ImageCacheManager.GetImageFromIcon(FreewayResource.iconGlyphReorientSketchCmd, new Size(16, 16));
        public static Bitmap LookatSketch_Icon = ImageCacheManager.GetImageFromIcon(FreewayResource.iconGlyphLookAtCmd, new Size(16, 16));
        public static Bitmap GlyphProfileHdlDefault = FreewayResource.GlyphHdlDefault;
        public static Bitmap GlyphProfileHdlHighlight = FreewayResource.GlyphHdlHighlight;
        #endregion Bitmaps


        /// <summary>
        /// Builds the struct for a glyph handle. Profile handles and registered commands use the
        /// (id, bitmap, position) constructor. The four grid IDs use the (default, highlight,
        /// point, id) form with the same bitmap for both states and the origin point, and
        /// glyphPosEnum is not used for them.
        /// </summary>
        internal static FreewayGlyphStruct GlyphStruct(Application application, string commandID, GlyphPositionEnum glyphPosEnum)
        {
            // The profile glyph name and the literal "LoftProfileHandle" both get the profile
            // icon.
            if (commandID == Names.GlyphNames.ProfileGlyph)
            {
               return new FreewayGlyphStruct(commandID, Profile_Glyph_Icon, glyphPosEnum);
            }
            else if(commandID == "LoftProfileHandle")
            {
               return new FreewayGlyphStruct(commandID, Profile_Glyph_Icon, glyphPosEnum);
            }
            else if (commandID == SketchGridObject.mPreviousGrid)
            {
                return new FreewayGlyphStruct(ToggleToPreviewPlane, ToggleToPreviewPlane, Point3d.kOrigin, commandID);
            }
            else if (commandID == SketchGridObject.mNextGrid)
            {
                return new FreewayGlyphStruct(ToggleToNextPlane, ToggleToNextPlane, Point3d.kOrigin, commandID);
            }
            else if (commandID == SketchGridObject.mLockGrid)
            {
                // The lock ID is drawn with UnLockPlane and the unlock ID with LockPlane;
                // exchanging these changes which icon each grid state shows.
                return new FreewayGlyphStruct(UnLockPlane, UnLockPlane, Point3d.kOrigin, commandID);
            }
            else if (commandID == SketchGridObject.mUnLockGrid)
            {
                return new FreewayGlyphStruct(LockPlane, LockPlane, Point3d.kOrigin, commandID);
            }
            // Unknown IDs return null here, before ExtractInfoForCommand indexes the Commands
            // dictionary.
            if (!application.CommandManager.Commands.ContainsKey(commandID))
            {
                return null;
            }
            Bitmap cmdBitMap = null;
            string cmdText = null;
            ExtractInfoForCommand(application, commandID, out cmdText, out cmdBitMap);
            // ExtractInfoForCommand starts from a 1x1 bitmap and an empty string. This check
            // therefore only fails if the ribbon control's Text is null or the image made from its
            // icon comes back null. A registered command with no ribbon control still gets a glyph
            // with a blank 1x1 image.
            if (cmdBitMap != null && cmdText != null)
            {
                return new FreewayGlyphStruct(commandID, cmdBitMap, glyphPosEnum);
            }
            return null;
        }



        /// <summary>
        /// Builds a flyout menu entry with a label. The six known modelling and sketch commands get
        /// a resource label and a 16x16 icon. Swap, deselect and new-profile get a blank bitmap.
        /// Any other registered command takes its ribbon control's label and image.
        /// </summary>
        internal static FreewayOptionGlyphMenuStruct GlyphMenuStruct(Application application, string optionID, GlyphPositionEnum glyphPosEnum)
        {
            if (optionID == Names.Commands.ExtrudeCommand)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_EXTRUDE, Extrude_Icon, glyphPosEnum);
            }
            else if (optionID == Names.Commands.RevolveCommand)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_REVOLVE, Revolve_Icon, glyphPosEnum);
            }
            else if (optionID == Names.Commands.SweepCommand)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_SWEEP, Sweep_Icon, glyphPosEnum);
            }
            else if (optionID == Names.Commands.LoftCommand)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_LOFT, Loft_Icon, glyphPosEnum);
            }
            else if (optionID == Names.Commands.ReorientSketchCommand)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_REORIENTSKETCH, ReorientSketch_Icon, glyphPosEnum);
            }
            else if (optionID == Names.Commands.LookAtSketchGridCommand)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_LOOKAT, LookatSketch_Icon, glyphPosEnum);
            }
            else if (optionID == Resources.IDS_GLYPH_SWAP)
            {
                // A new blank 20x20 bitmap is created on each call for entries that have no icon.
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_SWAP, new Bitmap(20, 20), glyphPosEnum);
            }
            else if (optionID == Resources.IDS_GLYPH_DESELECT)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_DESELECT, new Bitmap(20,20), glyphPosEnum);
            }
            else if (optionID == Resources.IDS_GLYPH_NEWPROFILE)
            {
                return new FreewayOptionGlyphMenuStruct(optionID, Resources.IDS_GLYPH_NEWPROFILE, new Bitmap(20,20), glyphPosEnum);
            }

            // An unregistered ID skips the lookup and falls through to the null return.
            if (application.CommandManager.Commands.ContainsKey(optionID))
            {
                Bitmap cmdBitMap = null;
                string cmdText = null;
                ExtractInfoForCommand(application, optionID, out cmdText, out cmdBitMap);
                if (cmdBitMap != null && cmdText != null)
                {
                    return new FreewayOptionGlyphMenuStruct(optionID, cmdText, cmdBitMap, glyphPosEnum);
                }
            }
            return null;
        }

        /// <summary>
        /// Fills text and image from the ribbon control bound to the command. The control's Image
        /// is used when set, otherwise a 16x16 bitmap made from its Icon. The text is the control's
        /// Text whether or not an image was found. For example, a command with no ribbon control
        /// yields a 1x1 image and "".
        /// </summary>
        private static void ExtractInfoForCommand(Application application, string commandId, out string text, out Bitmap image)
        {
            // Both out parameters are assigned first, so every path leaves them set and non-null
            // until a ribbon control replaces them.
            image = new Bitmap(1,1);
            text = "";
            // Indexing Commands directly expects the ID to be present; callers check the key
            // first.
            Command cmd = application.CommandManager.Commands[commandId];

            if (cmd != null)
            {
                RibbonControl control = application.ControlManager.LookUpRibbonControlByCommand(cmd);

                if (control != null)
                {
                    //use the image
                    if (control.Image != null)
                    {
                        // Image takes precedence; Icon is consulted only when Image is null.
                        image = control.Image;
                    }
                    //use the image cache manager to return a bitmap of the image
                    else if (control.Icon != null)
                    {
                        image = ImageCacheManager.GetImageFromIcon(control.Icon, new Size(16, 16));
                    }

                    //set the text to be the label of the ribbon control
                    text = control.Text;
                }
            }
        }
    }
}
