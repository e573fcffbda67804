// Stand-in for the modeller's feature-commands assembly: its resource strings that the surface
// commands share, the texts of the boolean options (the option's text is also how a command knows
// which option was chosen).
namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands.Properties
{
    public static class FeatureCommandsRes
    {
        public static string IDS_BOOL_JOIN
        {
            get { return "Join"; }
        }

        public static string IDS_BOOL_CUT
        {
            get { return "Cut"; }
        }

        public static string IDS_BOOL_INTERSECT
        {
            get { return "Intersect"; }
        }

        public static string IDS_BOOL_NEWBODY_NEWCOMPONENT
        {
            get { return "New Body"; }
        }

        /// <summary>The caption of the boolean options' control.</summary>
        public static string IDS_REVOLVE_BOOLOPT
        {
            get { return "Boolean Option"; }
        }
    }
}
