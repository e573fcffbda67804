// Stand-in for the modeller's shared resources (icons, images and texts the modeller's parts
// share). The images are blank placeholders of the sizes their controls use.
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.Properties
{
    public static class FreewayResource
    {
        private static Icon BlankIcon(int size)
        {
            return Icon.FromHandle(new Bitmap(size, size).GetHicon());
        }

        public static string AppCodeName
        {
            get { return "Freeway"; }
        }

        public static Icon IconApplication
        {
            get { return BlankIcon(32); }
        }

        public static Icon Select_Face_Selected
        {
            get { return BlankIcon(16); }
        }

        public static Icon Select_Face_Unselected
        {
            get { return BlankIcon(16); }
        }

        public static Icon Select_Face_Disabled
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconNew
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconOpen
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconSave
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconSaveAs
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconPrint
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconClose
        {
            get { return BlankIcon(32); }
        }

        public static Bitmap ApplicationButton_Large_Normal
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ApplicationButton_Large_Hot
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ApplicationButton_Large_Selected
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ApplicationButton_Small_Normal
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap ApplicationButton_Small_Hot
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap ApplicationButton_Small_Selected
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>The texture of the faces that cap a sliced model.</summary>
        public static Bitmap CappingFaceTex
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconDeleteView32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconInsertView32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM1d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM1o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM1r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM2d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM2o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM2r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM2regionshor
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM2regionsver
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM3d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM3o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM3r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM4d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM4o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM4r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM4regions
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM5d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM5o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM5r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM6d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM6o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM6r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM711d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM711o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM711r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM712d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM712o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM712r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM713d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM713o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM713r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM7d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM7o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM7r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM8d
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM8o
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM8r
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMM8regions
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMCancel
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMCtxMenu
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMDelete
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMHole
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMMove
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMOK
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMPressPull
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMRepeatLastCmd
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMSelect
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMUndo
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconMMsmm73regions
        {
            get { return new Bitmap(32, 32); }
        }

        public static Icon IconOK16
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconCancel16
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconOK
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconCancel
        {
            get { return BlankIcon(32); }
        }

        public static Bitmap IconCheckBoxChecked
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCheckBoxIndeterminate
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCheckBoxUnChecked
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuBg
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuBotItemActive
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuBotItemDef
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuBotItemHl
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuMidItemActive
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuMidItemDef
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuMidItemHl
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuSeparator
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuSingleItemActive
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuSingleItemDef
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuSingleItemHl
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuTopItemActive
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuTopItemDef
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconCtxMenuTopItemHl
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconEmpty16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconWorkAxis16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconWorkPlane16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconWorkPoint16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap IconSDSelDocSmallDef
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap IconSDSelDocSmallHl
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap IconSDSelSheetBigRegion
        {
            get { return new Bitmap(100, 112); }
        }

        public static Bitmap IconSDSelSheetLayoutBigDef
        {
            get { return new Bitmap(100, 112); }
        }

        public static Bitmap IconSDSelSheetLayoutBigHl
        {
            get { return new Bitmap(100, 112); }
        }

        public static Bitmap IconSDSelSheetLayoutSmallDef
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap IconSDSelSheetLayoutSmallHl
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap IconSDSelSheetModelBigDef
        {
            get { return new Bitmap(100, 112); }
        }

        public static Bitmap IconSDSelSheetModelBigHl
        {
            get { return new Bitmap(100, 112); }
        }

        public static Bitmap IconSDSelSheetModelSmallDef
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap IconSDSelSheetModelSmallHl
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap IconSDSelSheetSmallRegion
        {
            get { return new Bitmap(53, 70); }
        }

        public static Bitmap GenericFolder
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap Glyph_Single_Idle
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Single_Select
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Center_Idle
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Center_Select
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Left_Idle
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Left_Select
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Right_Idle
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap Glyph_Right_Select
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap GlyphHdlDefault
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap GlyphHdlHighlight
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap SelGlyphBkgCap
        {
            get { return new Bitmap(32, 24); }
        }

        public static Bitmap GlyphFOutMenuDefBkg
        {
            get { return new Bitmap(120, 24); }
        }

        public static Bitmap GlyphFOutMenuHiliteBkg
        {
            get { return new Bitmap(120, 24); }
        }

        public static Bitmap Profile_Glyph
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap go_previous
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap go_next
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap LockGrid
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap UnlockGrid
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap Q_Mark
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap OK
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon Design_Extrude16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Design_Revolve16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Design_Sweep16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Design_Loft16
        {
            get { return BlankIcon(16); }
        }

        public static Icon iconGlyphReorientSketchCmd
        {
            get { return BlankIcon(16); }
        }

        public static Icon iconGlyphLookAtCmd
        {
            get { return BlankIcon(16); }
        }
    }
}
