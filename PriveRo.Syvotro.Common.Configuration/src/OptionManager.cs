using System;
using System.IO;
using System.Xml.Serialization;

namespace PriveRo.Syvotro.Common.Configuration.Option
{
    /// <summary>
    /// Reads option data stored in the application config folder, one XML file per option class
    /// (ApplicationData\PriveRo\Syvotro\Options\Full.Type.Name.xml).
    /// </summary>
    public class OptionManager
    {
        private static readonly OptionManager current = new OptionManager(Path.Combine(Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PriveRo"), "Syvotro"), "Options"));

        private readonly string optionsPath;

        private OptionManager(string optionsPath)
        {
            this.optionsPath = optionsPath;
        }

        public static OptionManager Current
        {
            get { return current; }
        }

        /// <summary>
        /// Returns the stored settings, or null when none were saved for this option class.
        /// </summary>
        public T LoadSettings<T>() where T : OptionData
        {
            string fileName = Path.Combine(optionsPath, typeof(T).FullName + ".xml");
            if (!File.Exists(fileName))
                return null;

            using (FileStream stream = File.OpenRead(fileName))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
