// Stand-in for the modelling framework: which plug-in each settings identifier belongs to.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class SettingsManager
    {
        private readonly Dictionary<string, string> mOwners = new Dictionary<string, string>();

        /// <summary>The user's settings stored under the identifier (XML in the user's settings
        /// folder), or new ones with their defaults when none are stored.</summary>
        public T DeserializeUserSettings<T>(string settingsIdentifier) where T : new()
        {
            string file = UserSettingsFile(settingsIdentifier);
            if (!System.IO.File.Exists(file))
                return new T();
            using (System.IO.Stream stream = System.IO.File.OpenRead(file))
                return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public void SerializeUserSettings<T>(string settingsIdentifier, T settings)
        {
            string file = UserSettingsFile(settingsIdentifier);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            using (System.IO.Stream stream = System.IO.File.Create(file))
                new System.Xml.Serialization.XmlSerializer(typeof(T)).Serialize(stream, settings);
        }

        private static string UserSettingsFile(string settingsIdentifier)
        {
            return System.IO.Path.Combine(Components.Core.Utility.Configuration.UserSettingsLocation.FullName, settingsIdentifier + ".xml");
        }

        public void Map(string settingsIdentifier, string plugInIdentifier)
        {
            mOwners[settingsIdentifier] = plugInIdentifier;
        }

        /// <summary>The settings of the running application's plug-in that a settings identifier was
        /// mapped to; null when it was not mapped or that plug-in is not running.</summary>
        public IFrameworkSettings this[string settingsIdentifier]
        {
            get
            {
                string owner;
                if (!mOwners.TryGetValue(settingsIdentifier, out owner) || Singletons.Application == null)
                    return null;
                foreach (IPlugIn plugIn in Singletons.Application.PlugIns)
                    if (plugIn.UniqueIdentifier == owner)
                        return plugIn.Settings;
                return null;
            }
        }
    }
}
