namespace Autodesk.Catalyst.Freeway.Components.Browser.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string BodiesGroupName {
            get {
                return ResourceManager.GetString("BodiesGroupName", resourceCulture);
            }
        }

        internal static string CtxMenu_ComponentSaveAs {
            get {
                return ResourceManager.GetString("CtxMenu_ComponentSaveAs", resourceCulture);
            }
        }

        internal static string CtxMenu_PasteComponentNew {
            get {
                return ResourceManager.GetString("CtxMenu_PasteComponentNew", resourceCulture);
            }
        }

        internal static string CtxtMenu_AddSearchEntToFavoriteFolder {
            get {
                return ResourceManager.GetString("CtxtMenu_AddSearchEntToFavoriteFolder", resourceCulture);
            }
        }

        internal static string CtxtMenu_AllComponentVisibile {
            get {
                return ResourceManager.GetString("CtxtMenu_AllComponentVisibile", resourceCulture);
            }
        }

        internal static string CtxtMenu_Appearance {
            get {
                return ResourceManager.GetString("CtxtMenu_Appearance", resourceCulture);
            }
        }

        internal static string CtxtMenu_AppearanceRemove {
            get {
                return ResourceManager.GetString("CtxtMenu_AppearanceRemove", resourceCulture);
            }
        }

        internal static string CtxtMenu_AssemblyEditConstraint {
            get {
                return ResourceManager.GetString("CtxtMenu_AssemblyEditConstraint", resourceCulture);
            }
        }

        internal static string CtxtMenu_AssemblySuppressConstraint {
            get {
                return ResourceManager.GetString("CtxtMenu_AssemblySuppressConstraint", resourceCulture);
            }
        }

        internal static string CtxtMenu_CanvasBackGround {
            get {
                return ResourceManager.GetString("CtxtMenu_CanvasBackGround", resourceCulture);
            }
        }

        internal static string CtxtMenu_CanvasCalibrate {
            get {
                return ResourceManager.GetString("CtxtMenu_CanvasCalibrate", resourceCulture);
            }
        }

        internal static string CtxtMenu_CanvasTransparency {
            get {
                return ResourceManager.GetString("CtxtMenu_CanvasTransparency", resourceCulture);
            }
        }

        internal static string CtxtMenu_Copy {
            get {
                return ResourceManager.GetString("CtxtMenu_Copy", resourceCulture);
            }
        }

        internal static string CtxtMenu_Cut {
            get {
                return ResourceManager.GetString("CtxtMenu_Cut", resourceCulture);
            }
        }

        internal static string CtxtMenu_Delete {
            get {
                return ResourceManager.GetString("CtxtMenu_Delete", resourceCulture);
            }
        }

        internal static string CtxtMenu_DissolveAllFeatures {
            get {
                return ResourceManager.GetString("CtxtMenu_DissolveAllFeatures", resourceCulture);
            }
        }

        internal static string CtxtMenu_DissolveFeature {
            get {
                return ResourceManager.GetString("CtxtMenu_DissolveFeature", resourceCulture);
            }
        }

        internal static string CtxtMenu_EditCanvas {
            get {
                return ResourceManager.GetString("CtxtMenu_EditCanvas", resourceCulture);
            }
        }

        internal static string CtxtMenu_EditCanvasInAliasSketch {
            get {
                return ResourceManager.GetString("CtxtMenu_EditCanvasInAliasSketch", resourceCulture);
            }
        }

        internal static string CtxtMenu_FeatureToExtrude {
            get {
                return ResourceManager.GetString("CtxtMenu_FeatureToExtrude", resourceCulture);
            }
        }

        internal static string CtxtMenu_FeatureToHole {
            get {
                return ResourceManager.GetString("CtxtMenu_FeatureToHole", resourceCulture);
            }
        }

        internal static string CtxtMenu_FeatureToRevolve {
            get {
                return ResourceManager.GetString("CtxtMenu_FeatureToRevolve", resourceCulture);
            }
        }

        internal static string CtxtMenu_GroundComponent {
            get {
                return ResourceManager.GetString("CtxtMenu_GroundComponent", resourceCulture);
            }
        }

        internal static string CtxtMenu_InsertInComponent {
            get {
                return ResourceManager.GetString("CtxtMenu_InsertInComponent", resourceCulture);
            }
        }

        internal static string CtxtMenu_IsolateComponent {
            get {
                return ResourceManager.GetString("CtxtMenu_IsolateComponent", resourceCulture);
            }
        }

        internal static string CtxtMenu_MakeIndependent {
            get {
                return ResourceManager.GetString("CtxtMenu_MakeIndependent", resourceCulture);
            }
        }

        internal static string CtxtMenu_MoveToGroup {
            get {
                return ResourceManager.GetString("CtxtMenu_MoveToGroup", resourceCulture);
            }
        }

        internal static string CtxtMenu_NewComponent {
            get {
                return ResourceManager.GetString("CtxtMenu_NewComponent", resourceCulture);
            }
        }

        internal static string CtxtMenu_NewFavoriteFolder {
            get {
                return ResourceManager.GetString("CtxtMenu_NewFavoriteFolder", resourceCulture);
            }
        }

        internal static string CtxtMenu_NewGroup {
            get {
                return ResourceManager.GetString("CtxtMenu_NewGroup", resourceCulture);
            }
        }

        internal static string CtxtMenu_NewNamedView {
            get {
                return ResourceManager.GetString("CtxtMenu_NewNamedView", resourceCulture);
            }
        }

        internal static string CtxtMenu_Paste {
            get {
                return ResourceManager.GetString("CtxtMenu_Paste", resourceCulture);
            }
        }

        internal static string CtxtMenu_PasteAutoCADGeom {
            get {
                return ResourceManager.GetString("CtxtMenu_PasteAutoCADGeom", resourceCulture);
            }
        }

        internal static string CtxtMenu_RedefineNamedView {
            get {
                return ResourceManager.GetString("CtxtMenu_RedefineNamedView", resourceCulture);
            }
        }

        internal static string CtxtMenu_RemoveFavoriteFolder {
            get {
                return ResourceManager.GetString("CtxtMenu_RemoveFavoriteFolder", resourceCulture);
            }
        }

        internal static string CtxtMenu_ReverseSurfaceNormal {
            get {
                return ResourceManager.GetString("CtxtMenu_ReverseSurfaceNormal", resourceCulture);
            }
        }

        internal static string CtxtMenu_SliceGraphics {
            get {
                return ResourceManager.GetString("CtxtMenu_SliceGraphics", resourceCulture);
            }
        }

        internal static string CtxtMenu_Stitch {
            get {
                return ResourceManager.GetString("CtxtMenu_Stitch", resourceCulture);
            }
        }

        internal static string CtxtMenu_Thicken {
            get {
                return ResourceManager.GetString("CtxtMenu_Thicken", resourceCulture);
            }
        }

        internal static string CtxtMenu_ToggleVisibility {
            get {
                return ResourceManager.GetString("CtxtMenu_ToggleVisibility", resourceCulture);
            }
        }

        internal static string CtxtMenu_UnIsolateComponent {
            get {
                return ResourceManager.GetString("CtxtMenu_UnIsolateComponent", resourceCulture);
            }
        }

        internal static string CtxtMenu_Unstitch {
            get {
                return ResourceManager.GetString("CtxtMenu_Unstitch", resourceCulture);
            }
        }

        internal static string CtxtMenu_UpdateCanvas {
            get {
                return ResourceManager.GetString("CtxtMenu_UpdateCanvas", resourceCulture);
            }
        }

        internal static string CtxtMenu_Validate {
            get {
                return ResourceManager.GetString("CtxtMenu_Validate", resourceCulture);
            }
        }

        internal static string IDS_BROWSERNODE_EYE_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_BROWSERNODE_EYE_TOOLTIP", resourceCulture);
            }
        }

        internal static string IDS_BROWSER_SKETCHGADGET_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_BROWSER_SKETCHGADGET_TOOLTIP", resourceCulture);
            }
        }

        internal static string IDS_BROWSER_SKETCHGROUP_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_BROWSER_SKETCHGROUP_TOOLTIP", resourceCulture);
            }
        }

        internal static string IDS_FACECOUNT_POSTFIX_TEXT {
            get {
                return ResourceManager.GetString("IDS_FACECOUNT_POSTFIX_TEXT", resourceCulture);
            }
        }

        internal static string IDS_TOPBROWSERNODE_EYE_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_TOPBROWSERNODE_EYE_TOOLTIP", resourceCulture);
            }
        }

        internal static string IDS_TOP_FRAME_FAVORITE_FOLDER {
            get {
                return ResourceManager.GetString("IDS_TOP_FRAME_FAVORITE_FOLDER", resourceCulture);
            }
        }

        internal static string IDS_TOP_FRAME_PART_FOLDER {
            get {
                return ResourceManager.GetString("IDS_TOP_FRAME_PART_FOLDER", resourceCulture);
            }
        }

        internal static string NamedViewFront {
            get {
                return ResourceManager.GetString("NamedViewFront", resourceCulture);
            }
        }

        internal static string NamedViewISO {
            get {
                return ResourceManager.GetString("NamedViewISO", resourceCulture);
            }
        }

        internal static string NamedViewRight {
            get {
                return ResourceManager.GetString("NamedViewRight", resourceCulture);
            }
        }

        internal static string NamedViewTop {
            get {
                return ResourceManager.GetString("NamedViewTop", resourceCulture);
            }
        }

        internal static string RibbonControlEditChamfer {
            get {
                return ResourceManager.GetString("RibbonControlEditChamfer", resourceCulture);
            }
        }

        internal static string RibbonControlEditFillet {
            get {
                return ResourceManager.GetString("RibbonControlEditFillet", resourceCulture);
            }
        }

        internal static string RibbonControlEditSketch {
            get {
                return ResourceManager.GetString("RibbonControlEditSketch", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap AnnotationPlane {
            get {
                object obj = ResourceManager.GetObject("AnnotationPlane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Body {
            get {
                object obj = ResourceManager.GetObject("Body", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Canvas {
            get {
                object obj = ResourceManager.GetObject("Canvas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ChamferFeature {
            get {
                object obj = ResourceManager.GetObject("ChamferFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CheckDefault {
            get {
                object obj = ResourceManager.GetObject("CheckDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component {
            get {
                object obj = ResourceManager.GetObject("Component", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ComponentGrounded {
            get {
                object obj = ResourceManager.GetObject("ComponentGrounded", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ComponentWithSubTree {
            get {
                object obj = ResourceManager.GetObject("ComponentWithSubTree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ComponentWithSubTreeGrounded {
            get {
                object obj = ResourceManager.GetObject("ComponentWithSubTreeGrounded", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Align {
            get {
                object obj = ResourceManager.GetObject("Constrain_Align", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Align_Suppress {
            get {
                object obj = ResourceManager.GetObject("Constrain_Align_Suppress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Angle {
            get {
                object obj = ResourceManager.GetObject("Constrain_Angle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Angle_Suppress {
            get {
                object obj = ResourceManager.GetObject("Constrain_Angle_Suppress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Center {
            get {
                object obj = ResourceManager.GetObject("Constrain_Center", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Center_Suppress {
            get {
                object obj = ResourceManager.GetObject("Constrain_Center_Suppress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Tangent {
            get {
                object obj = ResourceManager.GetObject("Constrain_Tangent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Constrain_Tangent_Suppress {
            get {
                object obj = ResourceManager.GetObject("Constrain_Tangent_Suppress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentCheckOut {
            get {
                object obj = ResourceManager.GetObject("DocumentCheckOut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentCheckedBySomeone_BlueCross {
            get {
                object obj = ResourceManager.GetObject("DocumentCheckedBySomeone_BlueCross", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentLatestChecked_BlueTick {
            get {
                object obj = ResourceManager.GetObject("DocumentLatestChecked_BlueTick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentLatest_EmptyCircle {
            get {
                object obj = ResourceManager.GetObject("DocumentLatest_EmptyCircle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentLocalChanged_GreenCircleTick {
            get {
                object obj = ResourceManager.GetObject("DocumentLocalChanged_GreenCircleTick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentLocalFileChanged_GreenCircle {
            get {
                object obj = ResourceManager.GetObject("DocumentLocalFileChanged_GreenCircle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentOutOfDate_RedCircle {
            get {
                object obj = ResourceManager.GetObject("DocumentOutOfDate_RedCircle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentPromote_RedCircleTick {
            get {
                object obj = ResourceManager.GetObject("DocumentPromote_RedCircleTick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentSomeoneCheckedEarlier_RedCircleCross {
            get {
                object obj = ResourceManager.GetObject("DocumentSomeoneCheckedEarlier_RedCircleCross", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentSomeoneChecked_GreenCircleCross {
            get {
                object obj = ResourceManager.GetObject("DocumentSomeoneChecked_GreenCircleCross", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DocumentUnknown_QuestionMark {
            get {
                object obj = ResourceManager.GetObject("DocumentUnknown_QuestionMark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DraftFeature {
            get {
                object obj = ResourceManager.GetObject("DraftFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Empty {
            get {
                object obj = ResourceManager.GetObject("Empty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KnockOutMask {
            get {
                object obj = ResourceManager.GetObject("KnockOutMask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ExpanderMinus {
            get {
                object obj = ResourceManager.GetObject("ExpanderMinus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ExpanderMinusHL {
            get {
                object obj = ResourceManager.GetObject("ExpanderMinusHL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ExpanderPlus {
            get {
                object obj = ResourceManager.GetObject("ExpanderPlus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ExpanderPlusHL {
            get {
                object obj = ResourceManager.GetObject("ExpanderPlusHL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ExtrudeFeature {
            get {
                object obj = ResourceManager.GetObject("ExtrudeFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Eye {
            get {
                object obj = ResourceManager.GetObject("Eye", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EyeOff {
            get {
                object obj = ResourceManager.GetObject("EyeOff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Faces {
            get {
                object obj = ResourceManager.GetObject("Faces", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GenericFolder {
            get {
                object obj = ResourceManager.GetObject("GenericFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LoftFeature {
            get {
                object obj = ResourceManager.GetObject("LoftFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MirrorFeature {
            get {
                object obj = ResourceManager.GetObject("MirrorFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NamedView {
            get {
                object obj = ResourceManager.GetObject("NamedView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RevolveFeature {
            get {
                object obj = ResourceManager.GetObject("RevolveFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RibFeature {
            get {
                object obj = ResourceManager.GetObject("RibFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SculptFeature {
            get {
                object obj = ResourceManager.GetObject("SculptFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SearchFolder {
            get {
                object obj = ResourceManager.GetObject("SearchFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShellFeature {
            get {
                object obj = ResourceManager.GetObject("ShellFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SketchPlane {
            get {
                object obj = ResourceManager.GetObject("SketchPlane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Splitter {
            get {
                object obj = ResourceManager.GetObject("Splitter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SurfaceExtrudeFeature {
            get {
                object obj = ResourceManager.GetObject("SurfaceExtrudeFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SurfaceLoftFeature {
            get {
                object obj = ResourceManager.GetObject("SurfaceLoftFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SurfaceOffsetFeature {
            get {
                object obj = ResourceManager.GetObject("SurfaceOffsetFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SurfacePatchFeature {
            get {
                object obj = ResourceManager.GetObject("SurfacePatchFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SurfaceRevolveFeature {
            get {
                object obj = ResourceManager.GetObject("SurfaceRevolveFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SurfaceSweepFeature {
            get {
                object obj = ResourceManager.GetObject("SurfaceSweepFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SweepFeature {
            get {
                object obj = ResourceManager.GetObject("SweepFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ThickenFeature {
            get {
                object obj = ResourceManager.GetObject("ThickenFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WorkAxis {
            get {
                object obj = ResourceManager.GetObject("WorkAxis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WorkPlane {
            get {
                object obj = ResourceManager.GetObject("WorkPlane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WorkPoint {
            get {
                object obj = ResourceManager.GetObject("WorkPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap smart_c_pattern {
            get {
                object obj = ResourceManager.GetObject("smart_c_pattern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap smart_fillet {
            get {
                object obj = ResourceManager.GetObject("smart_fillet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap smart_hole {
            get {
                object obj = ResourceManager.GetObject("smart_hole", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap smart_p_pattern {
            get {
                object obj = ResourceManager.GetObject("smart_p_pattern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap smart_r_pattern {
            get {
                object obj = ResourceManager.GetObject("smart_r_pattern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap unknown {
            get {
                object obj = ResourceManager.GetObject("unknown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
