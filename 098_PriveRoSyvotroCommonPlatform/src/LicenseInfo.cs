using System;

namespace PriveRo.Syvotro.Common.Platform
{
    /// <summary>
    /// Licensing params.
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// Licence type - should be equal to constants from
        /// <seealso cref="PriveRo.Syvotro.Common.MapCommandAttribute" />
        /// </summary>
        public static Int32 ApplicationMode;

        /// <summary>
        /// Indicates whether plugin licensing (i.e. licensing by component) is enabled.
        /// </summary>
        public static Boolean IsPluginLicensingNeeded;
    }
}
