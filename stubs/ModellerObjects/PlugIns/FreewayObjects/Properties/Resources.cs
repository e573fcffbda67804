// Stand-in for the modeller's object-model resources: the texts the objects' plug-in keeps (names of
// groups, constraint types, the favourites folder, the standard views); each text is its name, but
// the standard views, whose names 016 and 061 match.
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties
{
    public static class Resources
    {
        public static string BodiesGroupName { get { return "BodiesGroupName"; } }
        public static string IDS_SECTION_PLANE_NAME_TEXT { get { return "IDS_SECTION_PLANE_NAME_TEXT"; } }
        public static string IDS_CONSTRAINT_TYPE_ALIGN_FLUSH { get { return "IDS_CONSTRAINT_TYPE_ALIGN_FLUSH"; } }
        public static string IDS_CONSTRAINT_TYPE_ALIGN_MATE { get { return "IDS_CONSTRAINT_TYPE_ALIGN_MATE"; } }
        public static string IDS_CONSTRAINT_TYPE_ANGLE { get { return "IDS_CONSTRAINT_TYPE_ANGLE"; } }
        public static string IDS_CONSTRAINT_TYPE_CENTER { get { return "IDS_CONSTRAINT_TYPE_CENTER"; } }
        public static string IDS_CONSTRAINT_TYPE_TANGENT { get { return "IDS_CONSTRAINT_TYPE_TANGENT"; } }
        public static string IDS_FAVORITE_DISPLAY_NAME { get { return "IDS_FAVORITE_DISPLAY_NAME"; } }
        public static string IDS_CANT_FIND_REQUESTED_FEATURES { get { return "IDS_CANT_FIND_REQUESTED_FEATURES"; } }
        public static string NamedViewFront { get { return "Front"; } }
        public static string NamedViewISO { get { return "Isometric"; } }
        public static string NamedViewRight { get { return "Right"; } }
        public static string NamedViewTop { get { return "Top"; } }
        public static string SketchesGroupName { get { return "SketchesGroupName"; } }
        public static string ChamferFeatureName { get { return "ChamferFeatureName"; } }
        public static string CircularPatternFeatureName { get { return "CircularPatternFeatureName"; } }
        public static string DepressionFeatureName { get { return "DepressionFeatureName"; } }
        public static string DraftFeatureName { get { return "DraftFeatureName"; } }
        public static string ExtrudeFeatureName { get { return "ExtrudeFeatureName"; } }
        public static string FilletFeatureName { get { return "FilletFeatureName"; } }
        public static string HoleFeatureName { get { return "HoleFeatureName"; } }
        public static string LoftFeatureName { get { return "LoftFeatureName"; } }
        public static string MirrorPatternFeatureName { get { return "MirrorPatternFeatureName"; } }
        public static string ProtrusionFeatureName { get { return "ProtrusionFeatureName"; } }
        public static string RectangularPatternFeatureName { get { return "RectangularPatternFeatureName"; } }
        public static string RevolveFeatureName { get { return "RevolveFeatureName"; } }
        public static string ShellFeatureName { get { return "ShellFeatureName"; } }
        public static string SweepFeatureName { get { return "SweepFeatureName"; } }
        public static string IDS_ASSY_SENSE_TYPE_MATE { get { return "IDS_ASSY_SENSE_TYPE_MATE"; } }
        public static string IDS_ASSY_SENSE_TYPE_FLUSH { get { return "IDS_ASSY_SENSE_TYPE_FLUSH"; } }
        public static string IDS_ASSY_CONTRAINST_NAME_TEXT { get { return "IDS_ASSY_CONTRAINST_NAME_TEXT"; } }
        public static string CUBIC { get { return "CUBIC"; } }
        public static string IDS_CONSTRAINT_TYPE_COPLANAR { get { return "IDS_CONSTRAINT_TYPE_COPLANAR"; } }
        public static string IDS_CONSTRAINT_TYPE_PARALLEL { get { return "IDS_CONSTRAINT_TYPE_PARALLEL"; } }
        public static string IDS_CONSTRAINT_TYPE_PERPENDICULAR { get { return "IDS_CONSTRAINT_TYPE_PERPENDICULAR"; } }

        public static string IDS_ANNOTATIONS_RIBBON_PAGE_TEXT { get { return "IDS_ANNOTATIONS_RIBBON_PAGE_TEXT"; } }
        public static string IDS_VIEW_LAYOUT_RIBBONPAGE_TEXT { get { return "IDS_VIEW_LAYOUT_RIBBONPAGE_TEXT"; } }
    }
}
