/*
 * Reads string values from the appSettings section of an XML file and reloads the file on each
 * lookup, looking first in the working directory and then in a tools folder beside the executing
 * assembly. Every failure, including a missing file, a missing node or a missing value attribute,
 * is swallowed, so the caller gets its fallback.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Cube.Configurator
{
    /// <summary>
    /// Configuration settings to use in the application configuration file
    /// <appSettings>
    /// <add key="Setting1" value="Setting1_Value" />
    /// </appSettings>
    /// </summary>
    public class HarnessConfig 
    {
        /// <summary>
        /// GetConfigXml replaces this with an absolute path when the relative file is not found, so
        /// later calls reuse that location.
        /// </summary>
        private static string xmlFile = "cube.config";

        public static String GetAppConfig(string key)
        {
            String value = "";

            try
            {
                XmlDocument config = GetConfigXml();
                // For key Setting1 this builds configuration/appSettings/add[@key='Setting1']; an
                // absent node leaves the empty string.
                string XPath = "configuration/appSettings/add[@key='" + key + "']";
                XmlNode node = config.SelectSingleNode(XPath);

                if (node != null)
                    value = node.Attributes["value"].Value;
            }
            catch (Exception) { }// while getting the value issue or file not preset exception

            return value;
        }

        public static string GetAppConfig(string key, string defaultValue)
        {
            string value = defaultValue;
            try
            {
                XmlDocument config = GetConfigXml();
                string xPath = "configuration/appSettings/add[@key='" + key + "']";
                XmlNode node = config.SelectSingleNode(xPath);
                value = node != null ? node.Attributes["value"].Value : defaultValue;
            }
            catch (Exception){} 
            return value;
        }

        private static XmlDocument GetConfigXml()
        {
            XmlDocument configXml = new XmlDocument();
            configXml.XmlResolver = null;
            if (!File.Exists(xmlFile))
            {
                string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                xmlFile = folder + "\\tools\\"+ Path.GetFileName(xmlFile);
            }
            configXml.Load(xmlFile);
            return configXml;
        }
    }
}
