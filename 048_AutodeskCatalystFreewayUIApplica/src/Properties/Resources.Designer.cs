namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties
{
    /// <summary>
    ///   The application commands' strings (also read by the component commands, 106). No file held this class;
    ///   written from its callers, each text its name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FileNotFound.
        /// </summary>
        public static string FileNotFound
        {
            get
            {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IDS_CFDWS_CMD_MSG_ERR_APP_BUSY.
        /// </summary>
        public static string IDS_CFDWS_CMD_MSG_ERR_APP_BUSY
        {
            get
            {
                return ResourceManager.GetString("IDS_CFDWS_CMD_MSG_ERR_APP_BUSY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IDS_CFDWS_CMD_MSG_ERR_APP_NOT_FOUND.
        /// </summary>
        public static string IDS_CFDWS_CMD_MSG_ERR_APP_NOT_FOUND
        {
            get
            {
                return ResourceManager.GetString("IDS_CFDWS_CMD_MSG_ERR_APP_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IDS_CFD_CMD_MSG_ERR_APP_BUSY.
        /// </summary>
        public static string IDS_CFD_CMD_MSG_ERR_APP_BUSY
        {
            get
            {
                return ResourceManager.GetString("IDS_CFD_CMD_MSG_ERR_APP_BUSY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IDS_CFD_CMD_MSG_ERR_APP_NOT_FOUND.
        /// </summary>
        public static string IDS_CFD_CMD_MSG_ERR_APP_NOT_FOUND
        {
            get
            {
                return ResourceManager.GetString("IDS_CFD_CMD_MSG_ERR_APP_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IDS_INSERT_COMPONENT.
        /// </summary>
        public static string IDS_INSERT_COMPONENT
        {
            get
            {
                return ResourceManager.GetString("IDS_INSERT_COMPONENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening.
        /// </summary>
        public static string Opening
        {
            get
            {
                return ResourceManager.GetString("Opening", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        public static string Ready
        {
            get
            {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SaveAsTitle.
        /// </summary>
        public static string SaveAsTitle
        {
            get
            {
                return ResourceManager.GetString("SaveAsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show at start.
        /// </summary>
        public static string WelcomeShowAtStart
        {
            get
            {
                return ResourceManager.GetString("WelcomeShowAtStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UnitsToolTip.
        /// </summary>
        public static string UnitsToolTip
        {
            get
            {
                return ResourceManager.GetString("UnitsToolTip", resourceCulture);
            }
        }
    }
}
