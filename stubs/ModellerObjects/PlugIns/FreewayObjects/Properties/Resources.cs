// Stand-in for the modeller's object-model resources: the texts the objects' plug-in keeps (names of
// groups, constraint types, the favourites folder, the standard views, feature types); each is the
// text its callers show (a volume unit's cube is the superscript the length unit takes).
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties
{
    public static class Resources
    {
        public static string BodiesGroupName { get { return "Bodies"; } }
        public static string IDS_SECTION_PLANE_NAME_TEXT { get { return "Section Plane"; } }
        public static string IDS_CONSTRAINT_TYPE_ALIGN_FLUSH { get { return "Align Flush"; } }
        public static string IDS_CONSTRAINT_TYPE_ALIGN_MATE { get { return "Align Mate"; } }
        public static string IDS_CONSTRAINT_TYPE_ANGLE { get { return "Angle"; } }
        public static string IDS_CONSTRAINT_TYPE_CENTER { get { return "Concentric"; } }
        public static string IDS_CONSTRAINT_TYPE_TANGENT { get { return "Tangent"; } }
        public static string IDS_FAVORITE_DISPLAY_NAME { get { return "Favorites"; } }
        public static string IDS_CANT_FIND_REQUESTED_FEATURES { get { return "No feature matches the search."; } }
        public static string NamedViewFront { get { return "Front"; } }
        public static string NamedViewISO { get { return "Isometric"; } }
        public static string NamedViewRight { get { return "Right"; } }
        public static string NamedViewTop { get { return "Top"; } }
        public static string SketchesGroupName { get { return "Sketches"; } }
        public static string ChamferFeatureName { get { return "Chamfer"; } }
        public static string CircularPatternFeatureName { get { return "Circular Pattern"; } }
        public static string DepressionFeatureName { get { return "Depression"; } }
        public static string DraftFeatureName { get { return "Draft"; } }
        public static string ExtrudeFeatureName { get { return "Extrude"; } }
        public static string FilletFeatureName { get { return "Fillet"; } }
        public static string HoleFeatureName { get { return "Hole"; } }
        public static string LoftFeatureName { get { return "Loft"; } }
        public static string MirrorPatternFeatureName { get { return "Mirror Pattern"; } }
        public static string ProtrusionFeatureName { get { return "Protrusion"; } }
        public static string RectangularPatternFeatureName { get { return "Rectangular Pattern"; } }
        public static string RevolveFeatureName { get { return "Revolve"; } }
        public static string ShellFeatureName { get { return "Shell"; } }
        public static string SweepFeatureName { get { return "Sweep"; } }
        public static string IDS_ASSY_SENSE_TYPE_MATE { get { return "Mate"; } }
        public static string IDS_ASSY_SENSE_TYPE_FLUSH { get { return "Flush"; } }
        public static string IDS_ASSY_CONTRAINST_NAME_TEXT { get { return "Constraint"; } }
        public static string CUBIC { get { return "\u00b3"; } }
        public static string IDS_CONSTRAINT_TYPE_COPLANAR { get { return "Coplanar"; } }
        public static string IDS_CONSTRAINT_TYPE_PARALLEL { get { return "Parallel"; } }
        public static string IDS_CONSTRAINT_TYPE_PERPENDICULAR { get { return "Perpendicular"; } }

        public static string IDS_ANNOTATIONS_RIBBON_PAGE_TEXT { get { return "Annotations"; } }
        public static string IDS_VIEW_LAYOUT_RIBBONPAGE_TEXT { get { return "View Layout"; } }
    }
}
