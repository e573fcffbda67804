using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Cube.Configurator
{
    /// <summary>
    /// Configuration settings are read and updated from the config file
    /// </summary>
    public class Config : IConfig 
    {
        /// <summary>
        /// One entry per "section|key". SavedValue holds the raw string from the file; Setting is
        /// created only when a caller first asks for the key with a concrete type.
        /// </summary>
        internal class SettingsEntry
        {
            internal IConfigValue Setting;
            internal string SavedValue; 
        }

        /// <summary>
        /// Keys are section + "|" + key. Save splits on '|' and skips any key that does not give
        /// exactly two parts, so a section or key containing '|' is never written.
        /// </summary>
        private readonly Dictionary<string, SettingsEntry> _settingEntries = new Dictionary<string, SettingsEntry>(); 

        private static IConfig _activeConfig;

        /// <summary>
        /// Gets a configuration setting from ActiveConfigration
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static ConfigValue<T> Setting<T>(string section, string key, T defaultValue) where T : IConvertible 
        {
            return ActiveConfig.GetSetting(section, key, defaultValue);
        }

        /// <summary>
        /// Gets a configuration setting
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public ConfigValue<T> GetSetting<T>(string section, string key, T defaultValue) where T : IConvertible 
        {
            if(string.IsNullOrEmpty(section))
            {
                throw new ArgumentException("Configuration setting 'section' must not be null or empty");
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("Configuration setting 'key' must not be null or empty");
            }

            // Must match the key format built in Load and split in Save.
            string saveEntryKey = section + "|" + key;
            SettingsEntry entryVal;
            if (_settingEntries.ContainsKey(saveEntryKey))
            {
                entryVal = _settingEntries[saveEntryKey];
                // If already loaded, return the ConfigValue
                if (entryVal.Setting != null)
                {
                    return entryVal.Setting as ConfigValue<T>;
                }
                // Try to create the setting from the string value if load from config succeeded
                if (!string.IsNullOrEmpty(entryVal.SavedValue))
                {
                    // The default is passed first and the file string is then converted. If
                    // conversion fails, the setting keeps the default and IsDefault stays true.
                    ConfigValue<T> value = new ConfigValue<T>(section, key, defaultValue) { ValueString = entryVal.SavedValue };
                    entryVal.Setting = value;
                    return value;
                }
            }

            ConfigValue<T> myValue = new ConfigValue<T>(section, key, defaultValue);
            _settingEntries[saveEntryKey] = new SettingsEntry { Setting = myValue };
            return myValue;
        }

        /// <summary>
        /// Reset any edits in progress back to saved value.
        /// </summary>
        void IConfig.ResetEdits()
        {
            // Only settings already requested have a ConfigValue; entries loaded from the file but
            // never requested are left alone.
            foreach (KeyValuePair<string, SettingsEntry> entry in _settingEntries)
            {
                if (entry.Value.Setting != null)
                {
                    entry.Value.Setting.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Initializes the edit state of settings.
        /// </summary>
        void IConfig.InitEdits()
        {
            foreach (KeyValuePair<string, SettingsEntry> entry in _settingEntries)
            {
                if (entry.Value.Setting != null)
                {
                    entry.Value.Setting.BeginEdit();
                }
            }
        }

        /// <summary>
        /// The default configuration object.
        /// </summary>
        public static IConfig ActiveConfig
        {
            // Loaded on first access, so the file is read only once per process.
            get { return _activeConfig ?? (_activeConfig = Load()); }
        }

        public static string FileName
        {
            // Re-read from the application config on every access.
            get { return HarnessConfig.GetAppConfig("configFileName", "harness.config"); }
        }

        public static string CurrentPath
        {
            get
            {
                char ds = Path.DirectorySeparatorChar;
                // TrimEnd removes a trailing separator of the application data folder so none is
                // doubled when joining. The result is roughly
                // "<AppData>\<vendor>\<product>\harness.config".
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).TrimEnd(ds) + ds + "Autodesk" + ds + "EPT" + ds + FileName;
            }
        }

        /// <summary>
        /// Save the active config
        /// </summary>
        public static void SaveConfig()
        {
            ActiveConfig.Save();
        }

        /// <summary>
        /// Opens the config file in notepad
        /// </summary>
        public static void ShowConfigXml()
        {
            ActiveConfig.ShowXml();
        }
        /// <summary>
        /// Loads the check settings from saved values.
        /// </summary>
        /// <returns></returns>
        public static IConfig Load()
        {
            Config config = new Config();
            //Load saved settings
            if (!File.Exists(CurrentPath))
            {
                return config;
            }

            // A malformed file throws here and the exception reaches the caller of ActiveConfig.
            XDocument xdoc = XDocument.Load(CurrentPath);
            // Sections
            foreach (XElement xSection in xdoc.Root.Elements("section"))
            {
                if (xSection.Attribute("name") == null)
                {
                    continue;
                }
                string section = xSection.Attribute("name").Value;

                // Settings
                foreach (XElement xSetting in xSection.Elements("add"))
                {
                    // Elements without a key or value are ignored, not reported.
                    if (xSetting.Attribute("key") == null || xSetting.Attribute("value") == null)
                    {
                        continue;
                    }
                    string key = section + "|" + xSetting.Attribute("key").Value;
                    // Add preliminary settings. We will load the active values when they are first requested.
                    config._settingEntries.Add(key, new SettingsEntry { SavedValue = xSetting.Attribute("value").Value });
                }
            }
            return config;
        }

        private XElement GetElement(string elementName, string attributeFilter, string filterValue, XElement xParent)
        {
            // Searches all descendants, not just direct children. The first match wins; if there
            // is none, a new element is appended to xParent.
            var elements = xParent.Descendants(elementName).Where(e => (string)e.Attribute(attributeFilter) == filterValue);
            XElement ele = elements.Count() > 0 ? elements.First() : null;
            if (ele == null)
            {
                ele = new XElement(elementName, new XAttribute(attributeFilter, filterValue));
                xParent.Add(ele);
            }
           
            return ele;
        }

        private XElement GetElement(string elementName, XElement xParent)
        {
            var elements = xParent.Descendants(elementName);
            XElement ele = elements.Count() > 0 ? elements.First() : null;
            if (ele == null)
            {
                ele = new XElement(elementName);
                xParent.Add(ele);
            }
            return ele;
        }

        /// <summary>
        /// Opens a text editor with the config file
        /// </summary>
        public void ShowXml()
        {
            try
            {
                // Nothing to open until the first Save has written the file.
                if (!File.Exists(CurrentPath))
                {
                    return;
                }

                var proc = new Process { StartInfo = { FileName = "Notepad.exe", Arguments = CurrentPath } };
                proc.Start();
            }
            catch{}
        }

        /// <summary>
        /// Writes the config file to disk.
        /// </summary>
        public void Save()
        {
            XDocument xdoc = null;

            // Load the current document if it exists
            try
            {
                // Starting from the existing file keeps entries this instance never touched. If
                // the file cannot be read, it is replaced with only the entries held here.
                xdoc = File.Exists(CurrentPath) ? XDocument.Load(CurrentPath) : new XDocument();
            }
            catch
            {
                xdoc = new XDocument();
            }

            if (xdoc.Root == null)
            {
                xdoc.Add(new XElement("configuration"));
            }

            foreach (KeyValuePair<string, SettingsEntry> entry in _settingEntries)
            {
                // Skip settings that are set to the default value. We want to leave them as they are in case they change in future versions  
                if (entry.Value.Setting != null && entry.Value.Setting.IsDefault)
                {
                    continue;
                }
                // Add or Update the entry
                string[] parts = entry.Key.Split('|');
                // Should only have two parts
                if (parts.Length != 2)
                {
                    continue;
                }

                var section = parts[0];
                var setting = parts[1];

                XElement xSection = GetElement("section", "name", section, xdoc.Root);
                XElement settingElement = GetElement("add", "key", setting, xSection);
                // Entries loaded but never requested write back their original file string
                // unchanged.
                string settingValue = entry.Value.Setting == null ? entry.Value.SavedValue : entry.Value.Setting.ValueString;
                if (settingElement.Attribute("value") == null)
                {
                    settingElement.Add(new XAttribute("value", settingValue));
                }
                else
                {
                    settingElement.Attribute("value").Value = settingValue;
                }
            }
            //Ensure directory exists
            string dir = Path.GetDirectoryName(CurrentPath);
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                xdoc.Save(CurrentPath);
            }
            catch (Exception e)
            {
                // Save failures are shown to the user and not thrown.
                System.Windows.Forms.MessageBox.Show(e.GetType().Name + " " + e.Message);
            }
        }
        
        /// <summary>
        /// Initializes edit for all config settings. 
        /// </summary>
        public static void InitEdits()
        {
            ActiveConfig.InitEdits();
        }

        /// <summary>
        /// Restore any edits to the config settings back to their original values. 
        /// </summary>
        public static void Reset()
        {
            ActiveConfig.ResetEdits();
        }
    }
}
