using Autodesk.Windows;
using Microsoft.Win32;

namespace Autodesk.AutoCAD.Internal.Windows
{
    /// <summary>
    /// Menu entries that third parties register for the host's menus.
    /// </summary>
    internal static class AppMenuUtilities
    {
        /// <summary>
        /// Appends one entry per value of the key: the value's name is the entry's text, its data the command
        /// macro the entry runs. A null key (nothing registered) adds none. The key is closed.
        /// </summary>
        public static void LoadThirdPartyMenuItems(RibbonItemCollection items, RegistryKey key)
        {
            if (key == null)
                return;

            using (key)
            {
                foreach (string name in key.GetValueNames())
                {
                    items.Add(new ApplicationMenuItem { Id = name, Text = name, CommandParameter = key.GetValue(name) });
                }
            }
        }
    }
}
