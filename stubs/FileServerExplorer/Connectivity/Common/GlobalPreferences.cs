// Stand-in for the file server client's common library: user settings by category and name, kept in an XML file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Connectivity.Common
{
    public class GlobalPreferences
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();
        private readonly string m_folder;

        public GlobalPreferences(string folder)
        {
            m_folder = folder;
        }

        public T Get<T>(string category, string name, T defaultValue)
        {
            string value;
            if (!m_values.TryGetValue(category + "/" + name, out value))
                return defaultValue;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public void Set<T>(string category, string name, T value)
        {
            m_values[category + "/" + name] = Convert.ToString(value);
        }

        public void Save(string name)
        {
            XElement root = new XElement(name);
            foreach (KeyValuePair<string, string> pair in m_values)
                root.Add(new XElement("Setting", new XAttribute("Name", pair.Key), pair.Value));
            Directory.CreateDirectory(m_folder);
            root.Save(Path.Combine(m_folder, name + ".xml"));
        }
    }
}
