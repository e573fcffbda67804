// Stand-in for the modeller's command layer: the strings of its command resources that the
// command parts use. The resources are lost; each string is its name, but for the file
// filters' word.
namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties
{
    public static class CommandFrameworkRes
    {
        public static string IDS_CONSTRAINT_TYPE_ALIGN
        {
            get { return "IDS_CONSTRAINT_TYPE_ALIGN"; }
        }

        public static string IDS_CONSTRAINT_TYPE_ANGLE
        {
            get { return "IDS_CONSTRAINT_TYPE_ANGLE"; }
        }

        public static string IDS_CONSTRAINT_TYPE_CENTER
        {
            get { return "IDS_CONSTRAINT_TYPE_CENTER"; }
        }

        public static string IDS_CONSTRAINT_TYPE_DELETE
        {
            get { return "IDS_CONSTRAINT_TYPE_DELETE"; }
        }

        public static string IDS_CONSTRAINT_TYPE_NONE
        {
            get { return "IDS_CONSTRAINT_TYPE_NONE"; }
        }

        public static string IDS_CONSTRAINT_TYPE_TANGENT
        {
            get { return "IDS_CONSTRAINT_TYPE_TANGENT"; }
        }

        public static string IDS_FILES
        {
            get { return "Files "; }
        }

        public static string IDS_GLYPH_TEXT_SYMMETRIC
        {
            get { return "IDS_GLYPH_TEXT_SYMMETRIC"; }
        }

        public static string IDS_REVOLVE_ANGLE
        {
            get { return "IDS_REVOLVE_ANGLE"; }
        }

        public static string IDS_TANGENT_TOGGLE_TEXT
        {
            get { return "IDS_TANGENT_TOGGLE_TEXT"; }
        }
    }
}
