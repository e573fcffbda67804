// Strings shared by the application's components (unit abbreviations), read from Resources.resx.
namespace Autodesk.Catalyst.UI.CommonResources.Properties
{
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Autodesk.Catalyst.UI.CommonResources.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string IDS_COMMON_CM { get { return ResourceManager.GetString("IDS_COMMON_CM", Culture); } }
        public static string IDS_COMMON_DEG { get { return ResourceManager.GetString("IDS_COMMON_DEG", Culture); } }
        public static string IDS_COMMON_FT { get { return ResourceManager.GetString("IDS_COMMON_FT", Culture); } }
        public static string IDS_COMMON_INCH { get { return ResourceManager.GetString("IDS_COMMON_INCH", Culture); } }
        public static string IDS_COMMON_M { get { return ResourceManager.GetString("IDS_COMMON_M", Culture); } }
        public static string IDS_COMMON_MM { get { return ResourceManager.GetString("IDS_COMMON_MM", Culture); } }
        public static string IDS_COMMON_RAD { get { return ResourceManager.GetString("IDS_COMMON_RAD", Culture); } }
    }
}
