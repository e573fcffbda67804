using System;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;

namespace ConsumerHelpers.Utils
{
    public class FileUtils
    {
        /// <summary>
        /// Returns the ContentType registered in the registry based on the file extension.
        /// Returns 'application/octetstream' if not found.
        /// </summary>
        /// <param name="fileName"> the full name of the file.</param>
        /// <returns></returns>
        public static string GetContentType(string fileName)
        {
            // This is the fallback content type when the registry has no mapping for the
            // extension.
            string contentType = "application/octetstream";
            // Path.GetExtension includes the dot, for example ".pdf", which matches the key names
            // under HKEY_CLASSES_ROOT.
            string extension = System.IO.Path.GetExtension(fileName).ToLower();
            RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(extension);
            // The value is read twice. If either the key or the "Content Type" value is missing,
            // the default is kept.
            if (registryKey != null && registryKey.GetValue("Content Type") != null)
                contentType = registryKey.GetValue("Content Type").ToString();
            return contentType;
        }
    }
}
