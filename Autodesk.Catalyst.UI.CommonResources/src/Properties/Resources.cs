// Strings shared by the application's components (unit abbreviations), read from Resources.resx.
namespace Autodesk.Catalyst.UI.CommonResources.Properties
{
    public static class Resources
    {
        private static readonly global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("Autodesk.Catalyst.UI.CommonResources.Properties.Resources", typeof(Resources).Assembly);

        public static string IDS_COMMON_CM { get { return resourceMan.GetString("IDS_COMMON_CM"); } }
        public static string IDS_COMMON_DEG { get { return resourceMan.GetString("IDS_COMMON_DEG"); } }
        public static string IDS_COMMON_FT { get { return resourceMan.GetString("IDS_COMMON_FT"); } }
        public static string IDS_COMMON_INCH { get { return resourceMan.GetString("IDS_COMMON_INCH"); } }
        public static string IDS_COMMON_M { get { return resourceMan.GetString("IDS_COMMON_M"); } }
        public static string IDS_COMMON_MM { get { return resourceMan.GetString("IDS_COMMON_MM"); } }
        public static string IDS_COMMON_RAD { get { return resourceMan.GetString("IDS_COMMON_RAD"); } }
    }
}
