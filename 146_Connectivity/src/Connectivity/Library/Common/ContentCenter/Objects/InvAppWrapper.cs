using System;
using System.Drawing;

namespace Connectivity.Library.Common.ContentCenter.Objects
{
    /// <summary>
    /// What the content center tools need from the host modeller: where its desktop content lives,
    /// its version, the content language and its dialog font. The add-in that starts a tool sets
    /// these from the running host before the tool is shown.
    /// </summary>
    public static class InvAppWrapper
    {
        public static string DCLocation { get; set; }

        public static string InventorVersion { get; set; }

        /// <summary>
        /// Language of the content center data; en-US until the host says otherwise.
        /// </summary>
        public static string CCLanguage { get; set; } = "en-US";

        /// <summary>
        /// The host's dialog font, or null to keep each form's own font.
        /// </summary>
        public static Font CurrentFont { get; set; }
    }
}
