// Stand-in for the modeller's command layer: the strings of its command resources that the
// command parts use. The resources are lost; each string is the text its callers show (HUD labels,
// option and glyph texts, the file filters' word).
namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties
{
    public static class CommandFrameworkRes
    {
        public static string IDS_CONSTRAINT_TYPE_ALIGN
        {
            get { return "Align"; }
        }

        public static string IDS_CONSTRAINT_TYPE_ANGLE
        {
            get { return "Angle"; }
        }

        public static string IDS_CONSTRAINT_TYPE_CENTER
        {
            get { return "Center"; }
        }

        public static string IDS_CONSTRAINT_TYPE_DELETE
        {
            get { return "Delete"; }
        }

        public static string IDS_CONSTRAINT_TYPE_NONE
        {
            get { return "None"; }
        }

        public static string IDS_CONSTRAINT_TYPE_TANGENT
        {
            get { return "Tangent"; }
        }

        public static string IDS_FILES
        {
            get { return "Files "; }
        }

        public static string IDS_GLYPH_TEXT_SYMMETRIC
        {
            get { return "Symmetric"; }
        }

        public static string IDS_REVOLVE_ANGLE
        {
            get { return "Angle"; }
        }

        public static string IDS_TANGENT_TOGGLE_TEXT
        {
            get { return "Tangent"; }
        }
    }
}
