// Stand-in for the modeller's shared resources (icons, images and texts the modeller's parts
// share). The images are blank placeholders of the sizes their controls use; a hit-region image is its item's area in red.
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.Properties
{
    public static class FreewayResource
    {
        private static Icon BlankIcon(int size)
        {
            return Icon.FromHandle(new Bitmap(size, size).GetHicon());
        }

        // A hit-region image: the whole thumbnail is its one item's area, marked in pure red.
        private static Bitmap RegionImage(int width, int height)
        {
            Bitmap regions = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(regions))
                g.Clear(Color.FromArgb(255, 0, 0));
            return regions;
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

        public static Bitmap IconRealistic32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconConceptual32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap Icon3DWireFrame32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap Icon3DHidden32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap flip_32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap FlipDefault
        {
            get { return new Bitmap(32, 32); }
        }

        public static Icon IconAdd2DSheet
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconInsertView
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconSheetProps
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconBorderProps
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconTitleBlockProps
        {
            get { return BlankIcon(32); }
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
            get { return RegionImage(100, 112); }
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
            get { return RegionImage(53, 70); }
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

        public static Icon FolderIconDefault
        {
            get { return BlankIcon(16); }
        }

        public static Icon FolderIconOpen
        {
            get { return BlankIcon(16); }
        }

        public static Icon Vault_32x32
        {
            get { return BlankIcon(32); }
        }

        public static Bitmap DocumentCheckOut
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentUnknown_QuestionMark
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentLatest_EmptyCircle
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentLocalFileChanged_GreenCircle
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentOutOfDate_RedCircle
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentLatestChecked_BlueTick
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentLocalChanged_GreenCircleTick
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentPromote_RedCircleTick
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentCheckedBySomeone_BlueCross
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentSomeoneChecked_GreenCircleCross
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap DocumentSomeoneCheckedEarlier_RedCircleCross
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon Annotate_Dimension16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Autodesk_Simulation_Mechanical_16X16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Autodesk_Simulation_Mechanical_32X32
        {
            get { return BlankIcon(32); }
        }

        public static Icon Background
        {
            get { return BlankIcon(16); }
        }

        public static Icon CFDSimulate_16x16
        {
            get { return BlankIcon(16); }
        }

        public static Icon CFDSimulate_32x32
        {
            get { return BlankIcon(32); }
        }

        public static Icon Construction_Axis16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Construction_Plane32
        {
            get { return BlankIcon(32); }
        }

        public static Icon Construction_Point16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Design_AssembleComponent16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Design_AssembleComponent32
        {
            get { return BlankIcon(32); }
        }

        public static Icon Design_Constrain16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Design_FaceDraft16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Arc3Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_ArcCenter2Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Circle2Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Circle2TangentRadius
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Circle3Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Circle3Tangent
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_CircleCenterRadius
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_EllipseCenter2Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Fillet
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Offset
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Paste
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Point
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_PolygonCircumscribed
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_PolygonEdge
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_PolygonInscribed
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_ProjectEdges
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Rectangle2Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Rectangle3Pt
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_RectangleCenter
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Spline
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_Spline16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_StopSketch
        {
            get { return BlankIcon(16); }
        }

        public static Icon Draw_TrimExtend
        {
            get { return BlankIcon(16); }
        }

        public static Icon EdgeEvaluation
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap EdgeEvaluation16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon EditForm
        {
            get { return BlankIcon(16); }
        }

        public static Icon Enclosure
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap Eye
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon FormSymmetry
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap FormSymmetry16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon HiddenLine
        {
            get { return BlankIcon(16); }
        }

        public static string IDS_AnnotPlaneSelectionFilter
        {
            get { return "IDS_AnnotPlaneSelectionFilter"; }
        }

        public static string IDS_AnnotationSelectionFilter
        {
            get { return "IDS_AnnotationSelectionFilter"; }
        }

        public static string IDS_BodySelectionFilter
        {
            get { return "IDS_BodySelectionFilter"; }
        }

        public static string IDS_ComponentSelectionFilter
        {
            get { return "IDS_ComponentSelectionFilter"; }
        }

        public static string IDS_EdgeSelectionFilter
        {
            get { return "IDS_EdgeSelectionFilter"; }
        }

        public static string IDS_FaceSelectionFilter
        {
            get { return "IDS_FaceSelectionFilter"; }
        }

        public static string IDS_SketchCurveSelectionFilter
        {
            get { return "IDS_SketchCurveSelectionFilter"; }
        }

        public static string IDS_SketchPointSelectionFilter
        {
            get { return "IDS_SketchPointSelectionFilter"; }
        }

        public static string IDS_SketchProfileSelectionFilter
        {
            get { return "IDS_SketchProfileSelectionFilter"; }
        }

        public static string IDS_VertexSelectionFilter
        {
            get { return "IDS_VertexSelectionFilter"; }
        }

        public static string IDS_WorkGeomSelectionFilter
        {
            get { return "IDS_WorkGeomSelectionFilter"; }
        }

        public static Icon INV_Tools_Zebra_Cmd_32x32
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconAddTags
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconAmbientOcclusionOn32
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconCopy
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap IconCopy16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon IconCut
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap IconCut16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon IconDimStyle
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap IconEdit
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon IconFeatureRec16
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImage
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageBackGround
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageCalibrate
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageEdit
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageNew
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageSBD
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageTransparency
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconImageUpdate
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconInterferenceDetection16
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconInterferenceDetection32
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconLineArc
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconLookSelected
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconMaterial_32x32
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconNamedView16
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconOrbit
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconOrbitConstrained
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconOrthographic
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconPaste
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap IconPaste16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon IconPerspOrthoFaces
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconPerspective
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconSelect
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconSliceGraphics
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconUndo
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconViewWheel
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconZoom
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconZoomFit
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconZoomPan
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconZoomSelected
        {
            get { return BlankIcon(16); }
        }

        public static Icon IconZoomWindow
        {
            get { return BlankIcon(16); }
        }

        public static Icon InsertEdge
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap InsertEdge16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap Inventor_Return16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon Inventor_Return32
        {
            get { return BlankIcon(32); }
        }

        public static Bitmap Material_16x16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon ModelSimplification_16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Moldflow_Simulate16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Moldflow_Simulate32
        {
            get { return BlankIcon(32); }
        }

        public static Icon NewSketch
        {
            get { return BlankIcon(16); }
        }

        public static Icon PlanarizeEdge
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap PlanarizeEdge16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap ReorientationGlyphDefault
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap ShapeEdge16
        {
            get { return new Bitmap(16, 16); }
        }

        public static Icon Simple_Measure16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Simple_Measure32
        {
            get { return BlankIcon(32); }
        }

        public static Icon Sketch_Extend
        {
            get { return BlankIcon(16); }
        }

        public static Icon Sketch_FixConstraint_Cmd_16x16
        {
            get { return BlankIcon(16); }
        }

        public static Icon Surface_MoveToGroup
        {
            get { return BlankIcon(16); }
        }

        public static Icon TwoEdgePlane
        {
            get { return BlankIcon(16); }
        }

        public static Icon UserInterface32
        {
            get { return BlankIcon(32); }
        }

        public static Icon WireFrameModelEdges
        {
            get { return BlankIcon(16); }
        }

        public static Icon WireFrameVisibleEdges
        {
            get { return BlankIcon(16); }
        }

        public static Icon axis_at_edge
        {
            get { return BlankIcon(16); }
        }

        public static Icon axis_at_two_planes
        {
            get { return BlankIcon(16); }
        }

        public static Icon axis_at_two_points
        {
            get { return BlankIcon(16); }
        }

        public static Icon axis_normal_at_point
        {
            get { return BlankIcon(16); }
        }

        public static Icon axis_normal_at_point_onFace
        {
            get { return BlankIcon(16); }
        }

        public static Icon axis_on_cylinder
        {
            get { return BlankIcon(16); }
        }

        public static Icon midplane
        {
            get { return BlankIcon(16); }
        }

        public static Icon plane_by_3_points
        {
            get { return BlankIcon(16); }
        }

        public static Icon plane_by_angle
        {
            get { return BlankIcon(16); }
        }

        public static Icon plane_by_offset
        {
            get { return BlankIcon(16); }
        }

        public static Icon plane_by_point_and_axis
        {
            get { return BlankIcon(16); }
        }

        public static Icon plane_by_point_on_curve
        {
            get { return BlankIcon(16); }
        }

        public static Icon plane_tangent
        {
            get { return BlankIcon(16); }
        }

        public static Icon point_at_axis_and_face
        {
            get { return BlankIcon(16); }
        }

        public static Icon point_at_center
        {
            get { return BlankIcon(16); }
        }

        public static Icon point_at_three_planes
        {
            get { return BlankIcon(16); }
        }

        public static Icon point_at_two_edges
        {
            get { return BlankIcon(16); }
        }

        public static Icon realistic
        {
            get { return BlankIcon(16); }
        }

        public static Icon shaded
        {
            get { return BlankIcon(16); }
        }

        public static Icon shadedwithedges
        {
            get { return BlankIcon(16); }
        }

        public static Bitmap IconResetID
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap IconSoFaceLoop
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap CrashFusion
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap gc_32x32
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap StopMemMonitoringDef
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap StopMemMonitoringDHl
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap RecordMemMonitioringDef
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap RecordMemMonitioringHL
        {
            get { return new Bitmap(24, 24); }
        }

        // The assembly commands' glyph images (constraint kinds, sense flips, push pins).
        public static Bitmap Constrain_Align { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Angle { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Center { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Flush { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Mate { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Tangent { get { return new Bitmap(16, 16); } }
        public static Bitmap FlipDown { get { return new Bitmap(16, 16); } }
        public static Bitmap FlipUp { get { return new Bitmap(16, 16); } }
        public static Bitmap GlyphHdlDeleteDefault { get { return new Bitmap(16, 16); } }
        public static Bitmap IconFlush { get { return new Bitmap(16, 16); } }
        public static Bitmap IconMate { get { return new Bitmap(16, 16); } }
        public static Bitmap PushpinGlyphSelectionDefault { get { return new Bitmap(16, 16); } }
        public static Bitmap PushpinGlyphSelectionHighlight { get { return new Bitmap(16, 16); } }
        public static Bitmap Symmetric { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Perpendicular { get { return new Bitmap(16, 16); } }
        public static Bitmap AliasF_SymmetryOn { get { return new Bitmap(16, 16); } }
        public static Bitmap Lock_locked { get { return new Bitmap(16, 16); } }
        public static Bitmap iconPreciseInput { get { return new Bitmap(16, 16); } }
        public static Bitmap IconSnapping { get { return new Bitmap(16, 16); } }
        public static Bitmap IconSelectorButton { get { return new Bitmap(16, 16); } }
        public static Icon IconViewGrid { get { return BlankIcon(32); } }
        public static Bitmap Constrain_Coplanar { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Concentric { get { return new Bitmap(16, 16); } }
        public static Bitmap Constrain_Parallel { get { return new Bitmap(16, 16); } }
        public static Bitmap NonAnchoredGlyphDefault { get { return new Bitmap(16, 16); } }
        public static Bitmap NonAnchoredGlyphHighlight { get { return new Bitmap(16, 16); } }

        public static Icon IconAddTags16 { get { return BlankIcon(16); } }
        public static Icon IconNamedView { get { return BlankIcon(32); } }
        public static Icon IconRedefineNamedView16 { get { return BlankIcon(16); } }
        public static Bitmap LockedDimensionDefault { get { return new Bitmap(16, 16); } }
        public static Bitmap LockedDimensionHighlight { get { return new Bitmap(16, 16); } }
        public static Bitmap UnlockedDimensionDefault { get { return new Bitmap(16, 16); } }
        public static Bitmap UnlockedDimensionHighlight { get { return new Bitmap(16, 16); } }

        /// <summary>A blank 32x32 cursor file (.cur: header, one 1-bit image, all transparent).</summary>
        public static byte[] MoveDimensionCursor
        {
            get
            {
                var bytes = new System.Collections.Generic.List<byte>();
                System.Action<int> u16 = v => { bytes.Add((byte)v); bytes.Add((byte)(v >> 8)); };
                System.Action<int> u32 = v => { u16(v & 0xffff); u16((v >> 16) & 0xffff); };
                u16(0); u16(2); u16(1);                                   // reserved, cursor, one image
                bytes.Add(32); bytes.Add(32); bytes.Add(2); bytes.Add(0); // 32x32, 2 colours
                u16(0); u16(0);                                           // hot spot
                u32(40 + 8 + 128 + 128); u32(22);                          // size, offset
                u32(40); u32(32); u32(64); u16(1); u16(1); u32(0); u32(256); u32(0); u32(0); u32(0); u32(0);
                u32(0); u32(0xffffff);                                    // palette: black, white
                for (int i = 0; i < 128; i++) bytes.Add(0);               // XOR mask
                for (int i = 0; i < 128; i++) bytes.Add(0xff);            // AND mask: transparent
                return bytes.ToArray();
            }
        }

        // The surface commands' images (blank placeholders).
        public static Icon IconEdgeTangent { get { return BlankIcon(16); } }
        public static Icon IconFilletDrag { get { return BlankIcon(16); } }
        public static Icon Surface_Stitch { get { return BlankIcon(16); } }
        public static Icon IconAlignedExtend { get { return BlankIcon(16); } }
        public static Icon IconNonAlignedExtend { get { return BlankIcon(16); } }
        public static Icon Select_Quilt_Selected { get { return BlankIcon(16); } }
        public static Icon Select_Quilt_Unselected { get { return BlankIcon(16); } }
        public static Icon Select_Quilt_Disabled { get { return BlankIcon(16); } }
        public static Bitmap Extend_Natural { get { return new Bitmap(16, 16); } }
        public static Bitmap Extend_Perpendicular { get { return new Bitmap(16, 16); } }
        public static Bitmap Extend_Tangent { get { return new Bitmap(16, 16); } }
        public static Bitmap One_Left_Side { get { return new Bitmap(16, 16); } }
        public static Bitmap Body { get { return new Bitmap(16, 16); } }
        public static Bitmap smart_r_pattern { get { return new Bitmap(16, 16); } }
        public static Bitmap EyeHL { get { return new Bitmap(16, 16); } }
        public static Bitmap EyeOff { get { return new Bitmap(16, 16); } }
    }
}
