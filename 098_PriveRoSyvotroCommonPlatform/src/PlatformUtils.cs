namespace PriveRo.Syvotro.Common.Platform
{
    /// <summary>
    /// Contains utility methods and constants for platform.
    /// </summary>
    public static class PlatformUtils
    {
        /// <summary>
        /// Contains name of the common data folder.
        /// </summary>
        [System.Obsolete("PlatformUtils.DataFolderName is obsolete. Please use CommonUtils.DataFolderName instead.")]
        public static readonly string DataFolderName = CommonUtils.DataFolderName;

        /// <summary>
        /// Constant for filering logs from the platform.
        /// <seealso cref="CommonUtils.TraceCategory"/>
        /// </summary>
        public static readonly string TraceCategory = CommonUtils.TraceCategory;
    }
}
