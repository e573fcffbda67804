// Stand-in for the modelling framework: settings objects kept per user, as XML files in the user's
// application data folder (Catalyst/<identifier>.xml).
using System;
using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class Settings
    {
        private static string GetUserSettingsPath(string identifier)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Catalyst", identifier + ".xml");
        }

        /// <summary>The settings saved under the identifier, or null when none are.</summary>
        public static T DeserializeUserSettings<T>(string identifier) where T : class
        {
            string path = GetUserSettingsPath(identifier);
            if (!File.Exists(path))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void SerializeUserSettings<T>(string identifier, T settings) where T : class
        {
            string path = GetUserSettingsPath(identifier);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Written beside it, then put in its place whole: another instance reading it meanwhile sees the old or the new.
            string written = path + "." + Guid.NewGuid().ToString("N");
            using (FileStream stream = File.Create(written))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, settings);
            }
            if (File.Exists(path))
                File.Replace(written, path, null);
            else
                File.Move(written, path);
        }
    }
}
