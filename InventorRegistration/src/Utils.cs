using System;
using Microsoft.Win32;

namespace InventorRegistration
{
    public static class Utils
    {
        /// <summary>
        /// Registers the add-in (or unregisters it with /u or /unregister): its own step first, then
        /// its record under the user's class ids, naming it, its file and the release rule it was
        /// registered for. Registration needs a rule that matches the installed host's release.
        /// Returns the process exit code: 0 on success, 1 on failure.
        /// </summary>
        public static int DoAddInRegistration(string[] args, IAddInRegistrationInfo info)
        {
            string keyName = @"Software\Classes\CLSID\" + info.GuidString;
            try
            {
                if (Array.Exists(args, a => string.Equals(a, "/u", StringComparison.OrdinalIgnoreCase) || string.Equals(a, "/unregister", StringComparison.OrdinalIgnoreCase)))
                {
                    info.Unregister();
                    Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
                    Console.WriteLine("{0} unregistered", info.DescriptiveName);
                    return 0;
                }

                Inventor.SoftwareVersion host = new Inventor.ApprenticeServerComponent().SoftwareVersion;
                VersionSupportRule rule = Array.Find(info.SupportedVersions, r => r.Matches(new int[] { host.Major, host.Minor }));
                if (rule == null)
                {
                    Console.Error.WriteLine("{0} does not support the installed release {1}", info.DescriptiveName, host.DisplayVersion);
                    return 1;
                }

                info.Register();
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
                {
                    key.SetValue(null, info.DescriptiveName);
                    key.SetValue("Path", info.ExecutablePath);
                    key.SetValue("SupportedSoftwareVersions", rule.Versions);
                }
                Console.WriteLine("{0} registered for release {1}", info.DescriptiveName, host.DisplayVersion);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("{0}: {1}", info.DescriptiveName, e.Message);
                return 1;
            }
        }
    }
}
