using System.Globalization;
using System.Resources;

namespace Connectivity.Library.Common.Resources
{
    /// <summary>
    /// The texts and icons of the content center tools (Strings.resx beside this class).
    /// </summary>
    public class ResourceManagerUtil
    {
        private static readonly ResourceManager s_resources =
            new ResourceManager("Connectivity.Library.Common.Resources.Strings", typeof(ResourceManagerUtil).Assembly);

        /// <summary>
        /// The text in the user interface language.
        /// </summary>
        public string GetString(string name)
        {
            return s_resources.GetString(name);
        }

        /// <summary>
        /// The text in the named language, e.g. "en-US" for log files.
        /// </summary>
        public string GetString(string name, string cultureName)
        {
            return s_resources.GetString(name, CultureInfo.GetCultureInfo(cultureName));
        }

        public object GetObject(string name)
        {
            return s_resources.GetObject(name);
        }
    }
}
