using System;
using System.Diagnostics;
using System.IO;

namespace Connectivity.Library.Common.Windows
{
    public static class RegistryUtils
    {
        /// <summary>
        /// Opens a topic page of the Help folder beside the program; nothing is shown when the page
        /// is missing.
        /// </summary>
        public static void ShowHelpOfTheTopic(string topic)
        {
            string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", topic ?? string.Empty);
            if (File.Exists(page))
                Process.Start(page);
        }
    }
}
