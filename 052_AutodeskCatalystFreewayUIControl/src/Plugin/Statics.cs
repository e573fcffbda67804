/*
 * Holds the context menu's shared statics: a lookup from item ids to display labels, and bitmaps
 * loaded from resources. GetItemLabel compares the id against each known marking-menu name in turn
 * and returns the matching localized label. An unknown id is returned unchanged, so callers always
 * get a non-null string when the id is non-null. The bitmap fields are set once, when the type is
 * initialized, and are then shared by every menu item that draws with them. The class is abstract
 * and all its members are static, so it is never instantiated.
 */
using Autodesk.Catalyst.Freeway.Properties;
using System.Drawing;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin
{
    /// <summary>
    /// Class used to define any static names or references
    /// </summary>
    internal abstract class Statics
    {
        /// <summary>
        /// Uses string equality, so the match is exact and case-sensitive. A null id matches none
        /// of the names and returns null.
        /// </summary>
        internal static string GetItemLabel(string id)
        {
            if (id == Names.MarkingMenuNames.ContextMenuItemArc)
            {
                return ContextMenuRes.IDS_Label_Arc;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemCircle)
            {
                return ContextMenuRes.IDS_Label_Circle;
            }
            else if(id == Names.MarkingMenuNames.ContextMenuItemFeatures)
            {
                return ContextMenuRes.IDS_Label_Features;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemPatterns)
            {
                return ContextMenuRes.IDS_Label_Patterns;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemPolygon)
            {
                return ContextMenuRes.IDS_Label_Polygon;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemRectangle)
            {
                return ContextMenuRes.IDS_Label_Rectangle;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemSurfaceFeatures)
            {
                return ContextMenuRes.IDS_Label_SurfaceFeatures;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemWorkAxis)
            {
                return ContextMenuRes.IDS_Label_WorkAxis;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemWorkPlane)
            {
                return ContextMenuRes.IDS_Label_WorkPlane;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemWorkPoint)
            {
                return ContextMenuRes.IDS_Label_WorkPoint;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemWorkGeometry)
            {
                return ContextMenuRes.IDS_Label_WorkGeometry;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemGeomConstraint)
            {
                return ContextMenuRes.IDS_Label_GeomConstraints;
            }
            else if (id == Names.MarkingMenuNames.ContextMenuItemFormEditCmds)
            {
                return ContextMenuRes.IDS_Label_FormEditCmds;
            }
            else
            {
                // Fallback that lets callers pass ids with no resource label and still get back
                // displayable text.
                return id;
            }
        }

        /// <summary>
        /// The work geometry icons are 16-pixel resources.
        /// </summary>
        internal static Bitmap IconWorkPlane16 = FreewayResource.IconWorkPlane16;
        internal static Bitmap IconWorkPoint16 = FreewayResource.IconWorkPoint16;
        internal static Bitmap IconWorkAxis16 = FreewayResource.IconWorkAxis16;
        /// <summary>
        /// The menu background, followed by item images in four row positions (bottom, middle, top
        /// and single). Each position has a normal, an active and a highlight variant.
        /// </summary>
        internal static Bitmap ContextMenuBackGround = FreewayResource.IconCtxMenuBg;
        internal static Bitmap ContextMenuItemBottomNormal = FreewayResource.IconCtxMenuBotItemDef;
        internal static Bitmap ContextMenuItemBottomActive = FreewayResource.IconCtxMenuBotItemActive;
        internal static Bitmap ContextMenuItemBottomHL = FreewayResource.IconCtxMenuBotItemHl;
        internal static Bitmap ContextMenuItemMiddleNormal = FreewayResource.IconCtxMenuMidItemDef;
        internal static Bitmap ContextMenuItemMiddleActive = FreewayResource.IconCtxMenuMidItemActive;
        internal static Bitmap ContextMenuItemMiddleHL = FreewayResource.IconCtxMenuMidItemHl;
        internal static Bitmap ContextMenuItemTopNormal = FreewayResource.IconCtxMenuTopItemDef;
        internal static Bitmap ContextMenuItemTopActive = FreewayResource.IconCtxMenuTopItemActive;
        internal static Bitmap ContextMenuItemTopHL = FreewayResource.IconCtxMenuTopItemHl;
        internal static Bitmap ContextMenuItemSingleNormal = FreewayResource.IconCtxMenuSingleItemDef;
        internal static Bitmap ContextMenuItemSingleActive = FreewayResource.IconCtxMenuSingleItemActive;
        internal static Bitmap ContextMenuItemSingleHL = FreewayResource.IconCtxMenuSingleItemHl;
        /// <summary>
        /// Image drawn for separator rows.
        /// </summary>
        internal static Bitmap ContextMenuSeparator = FreewayResource.IconCtxMenuSeparator;
        /// <summary>
        /// These three check icons are the ones the checked button's CheckState setter chooses
        /// between.
        /// </summary>
        internal static Bitmap ContextMenuChecked = FreewayResource.IconCheckBoxChecked;
        internal static Bitmap ContextMenuIndeterminate = FreewayResource.IconCheckBoxIndeterminate;
        internal static Bitmap ContextMenuUnchecked = FreewayResource.IconCheckBoxUnChecked;
        /// <summary>
        /// Empty 16-pixel icon given to checked buttons that have no icon, so their check marks
        /// line up with those of other rows.
        /// </summary>
        internal static Bitmap ContextMenuEmptyIcon = FreewayResource.IconEmpty16;
    }
}
