using System;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Globalization;
using System.Threading;

namespace PriveRo.Syvotro.Common.Localization
{
    /// <summary>
    /// Provides access methods for language resources.
    /// </summary>
    public class LocalizationManager
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static LocalizationManager instance;

        /// <summary>
        /// UI-culture.
        /// </summary>
        private CultureInfo culture;

        /// <summary>
        /// System culture.
        /// </summary>
        private CultureInfo system;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationManager"/> class.
        /// </summary>
        private LocalizationManager()
        {
            this.system = new CultureInfo("en-US");
            // Assigned to the field, not the property, so the thread cultures stay unchanged until
            // Culture is set.
            this.culture = new CultureInfo("en-US");
        }

        /// <summary>
        /// Gets current instance of localization manager.
        /// </summary>
        public static LocalizationManager Instance
        {
            get
            {
                if (LocalizationManager.instance == null)
                {
                    LocalizationManager.instance = new LocalizationManager();
                }

                return LocalizationManager.instance;
            }
        }

        /// <summary>
        /// Gets or sets current UI-culture. This changes Thread.CurrentThread.Culture and Thread.CurrentThread.UICulture too.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return this.culture;
            }

            set
            {
                this.culture = value;
                // Only the thread that sets the property is switched; other threads keep their own
                // cultures.
                Thread.CurrentThread.CurrentCulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
            }
        }

        /// <summary>
        /// Gets or sets current system culture.
        /// </summary>
        public CultureInfo SystemCulture
        {
            get
            {
                return this.system;
            }

            set
            {
                this.system = value;
            }
        }

        /// <summary>
        /// Tries to get string from language resources.
        /// </summary>
        /// <param name="callingAssmble">Calling assembly.</param>
        /// <param name="resName">Recource identifier.</param>
        /// <returns>String, or null if not found.</returns>
        private string TryToGetResourceString(Assembly callingAssmble, string resName)
        {
            string baseName = null;
            string[] names = callingAssmble.GetManifestResourceNames();
            foreach (string name in names)
            {
                // The first matching resource wins; if the assembly has none, the lookup returns
                // null.
                if (name.EndsWith("LocStrings.resources"))
                {
                    // Drops the 10-character ".resources" suffix to get the base name
                    // ResourceManager expects, e.g. "App.Res.LocStrings.resources" becomes
                    // "App.Res.LocStrings".
                    baseName = name.Substring(0, name.Length - 10);
                    break;
                }
            }

            if (baseName == null)
            {
                return null;
            }

            ResourceManager resMngr = new ResourceManager(baseName, callingAssmble);

            try
            {
                // Looks up by the stored culture, not the thread's culture, so a thread culture
                // changed elsewhere does not affect the result.
                string str = resMngr.GetString(resName, this.culture);
                if (str == null)
                {
                    return null;
                }

                return str;
            }
            catch (Exception)
            {
                // Any lookup failure, such as a missing resource set, is reported as not found.
                return null;
            }
        }

        /// <summary>
        /// Tries to get string from language resources.
        /// </summary>
        /// <param name="resName">Recource identifier.</param>
        /// <returns>String, or null if not found.</returns>
        public string TryToGetResourceString(string resName)
        {
            // Evaluated in this public method so the assembly is the caller's, not the one holding
            // this class.
            return this.TryToGetResourceString(Assembly.GetCallingAssembly(), resName);
        }

        /// <summary>
        /// Gets string from calling assembly language resources.
        /// </summary>
        /// <param name="resName">Recource identifier.</param>
        /// <returns>String. Always not-null.</returns>
        public string GetResourceString(string resName)
        {
            string str = this.TryToGetResourceString(Assembly.GetCallingAssembly(), resName);
            // Empty text is treated as missing here as well as null.
            if (string.IsNullOrEmpty(str)) 
            {
                str = "Resource " + resName + " not found";
            }

            return str;
        }

        /// <summary>
        /// Gets string from the specified type assembly language resoures.
        /// </summary>
        /// <param name="typeInfo">Type to retrieve assembly.</param>
        /// <param name="resName">Recource identifier.</param>
        /// <returns>String. Always not-null.</returns>
        public string GetResourceString(Type typeInfo, string resName)
        {
            string baseName = null;
            string str = null;
            string[] names = typeInfo.Assembly.GetManifestResourceNames();
            foreach (string name in names)
            {
                if (name.EndsWith("LocStrings.resources"))
                {
                    // Removes only the last extension, so the base name matches the one built in
                    // the private lookup.
                    baseName = System.IO.Path.GetFileNameWithoutExtension(name);
                    break;
                }
            }

            if (baseName != null)
            {
                try
                {
                    ResourceManager resMngr = new ResourceManager(baseName, typeInfo.Assembly);
                    str = resMngr.GetString(resName, this.culture);
                }
                catch (Exception)
                {
                }
            }

            // Only null counts as missing here; an empty entry is returned as is.
            if (str == null)
            {
                return "Resource " + resName + " not found";
            }

            return str;
        }
    }
}
