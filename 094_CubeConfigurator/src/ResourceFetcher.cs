/*
 * Static entry point for resource strings. On first use it builds a fetcher chosen by the
 * ResourceFetcher app setting, then forwards each lookup to it. When no fetcher exists it answers
 * with the caller's default, or with an empty string for descriptions.
 */
using System;

namespace Cube.Configurator
{
    public static class ResourceFetcher
    {
        /// <summary>
        /// Read once when the type initializes; GetAppConfig yields an empty string when the
        /// setting or the file is missing, and that selects no fetcher.
        /// </summary>
        private static readonly string configuredFetcher = HarnessConfig.GetAppConfig("ResourceFetcher");

        private static IResourceFetcher _myResourceFetcher { get; set; }

        public static IResourceFetcher MyResourceFetcher
        {
            get
            {
                if (_myResourceFetcher == null)
                {
                    // Comparison ignores case. Any value other than "xml" or "dll" leaves the
                    // fetcher null unless the setter supplies one; the lookups below then answer
                    // their defaults.
                    if (0 == string.Compare(configuredFetcher, "xml", StringComparison.InvariantCultureIgnoreCase))
                        _myResourceFetcher = new XmlResourceFetcher();
                    else if (0 == string.Compare(configuredFetcher, "dll", StringComparison.InvariantCultureIgnoreCase))
                        _myResourceFetcher = new DllResourceFetcher();
                }
                // If XmlResourceFetcher construction fails, the exception escapes this getter and
                // nothing is cached, so the next access tries again.
                return _myResourceFetcher;
            }
            set
            {
                // Assigning null lets the next read rebuild the fetcher from the configured name.
                _myResourceFetcher = value;
            }
        }

        public static string GetResource(string key, string defaultValue)
        {
            // The getter runs twice here; if the first call creates the fetcher, the second
            // returns the cached instance.
            return MyResourceFetcher == null ? defaultValue : MyResourceFetcher.GetResource(key, defaultValue);
        }

        public static string GetResource(string category, string key, string defaultValue)
        {
            return MyResourceFetcher == null ? defaultValue : MyResourceFetcher.GetResource(category, key, defaultValue);
        }

        public static string GetDescription(string category, string setting)
        {
            return MyResourceFetcher == null ? "" : MyResourceFetcher.GetDescription(category, setting);
        }

        public static string GetCategoryDescription(string category)
        {
            return MyResourceFetcher == null ? "" : MyResourceFetcher.GetCategoryDescription(category);
        }

        public static string[] GetListItems(string category, string key, params string[] defaultValues)
        {
            return MyResourceFetcher == null ? defaultValues : MyResourceFetcher.GetListItems(category, key, defaultValues);
        }       
    }
}
