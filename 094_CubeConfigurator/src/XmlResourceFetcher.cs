/*
 * Loads key/value resource strings from an XML file chosen by the ProductLanguage and
 * ProductCountry app settings and serves them by key. The category-based lookups ignore the file
 * and return the caller's defaults or empty strings.
 */
using System;
using System.Collections.Specialized;
using System.Xml;

namespace Cube.Configurator
{
    public class XmlResourceFetcher : IResourceFetcher
    {
        private readonly System.Collections.Specialized.NameValueCollection nv;
        private readonly XmlDocument xdoc;

        public XmlResourceFetcher()
        {
            string language = HarnessConfig.GetAppConfig("ProductLanguage");
            string country = HarnessConfig.GetAppConfig("ProductCountry");
            string res_file = "";

            try
            {
                xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                // For language en and country US this is .\Resource\en\US\res.xml, resolved
                // against the working directory.
                res_file = ".\\Resource\\" + language + "\\" + country + "\\res.xml";
                xdoc.Load(res_file);

                nv = new NameValueCollection();

                LoadResourceFile();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error loading the xml resource file: " + res_file);
                Console.WriteLine(e.Message);
                // Rethrows after logging, so the caller (ResourceFetcher's getter) receives the
                // load error.
                throw;
            }
            
        }

        public string GetResource(string key, string defaultValue)
        {
            // NameValueCollection joins the values of a repeated key with commas, so duplicate
            // keys in the file come back as one combined string.
            string value = nv[key];
            if(value != null)
                return value;
            return defaultValue;
        }

        public string GetResource(string category, string key, string defaultValue)
        {
            return defaultValue;
        }

        public string GetDescription(string category, string setting)
        {
            return "";
        }

        public string GetCategoryDescription(string category)
        {
            return "";
        }

        public string[] GetListItems(string category, string key, params string[] defaultValues)
        {
            return defaultValues;
        }

        private void LoadResourceFile()
        {
            XmlNodeList xns = xdoc.SelectNodes("Resources/resource");
            
            foreach(XmlNode xn in xns)
            {
                // A resource element lacking a key or value attribute throws here, and the
                // constructor reports that error and rethrows it.
                nv.Add(xn.Attributes["key"].Value, xn.Attributes["value"].Value);
            }

        }        

    }
}
