// Stand-in for the modelling framework: the language the user runs the application in, kept in
// the user's registry under the application's product key (HKCU\Software\Autodesk\<internal
// name>, value Locale), and the languages the application ships (here only its own, en-US).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace Autodesk.Catalyst.Components.Core.Localization
{
    public static class LanguageSetting
    {
        /// <summary>The languages shipped, each as "display name|locale name".</summary>
        public static IList<string> SupportedLanguages
        {
            get { return new[] { new CultureInfo("en-US").NativeName + "|en-US" }; }
        }

        private static string KeyName(string internalName)
        {
            return @"Software\Autodesk\" + internalName;
        }

        /// <summary>Records the locale the running application uses.</summary>
        public static bool UpdateLocale(string locale)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName(Utility.ApplicationInformation.Instance.InternalName)))
                key.SetValue("Locale", locale);
            return true;
        }

        /// <summary>The settings folder of the application in the recorded locale
        /// (application data\Autodesk\internal name\locale); empty when no locale is recorded.</summary>
        public static string GetSettingPathForFusionLauncher(string internalName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName(internalName)))
            {
                string locale = key == null ? null : key.GetValue("Locale") as string;
                if (string.IsNullOrEmpty(locale))
                    return string.Empty;
                return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk"), internalName), locale);
            }
        }
    }
}
