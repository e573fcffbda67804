namespace Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties {
    /// <summary>
    ///   The part's texts (dialogs and messages), looked up from Properties/Resources.resx.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel
        /// </summary>
        internal static string IDS_LABEL_Cancel {
            get {
                return ResourceManager.GetString("IDS_LABEL_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comments:
        /// </summary>
        internal static string IDS_LABEL_Comments {
            get {
                return ResourceManager.GetString("IDS_LABEL_Comments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error
        /// </summary>
        internal static string IDS_LABEL_ERROR {
            get {
                return ResourceManager.GetString("IDS_LABEL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files:
        /// </summary>
        internal static string IDS_LABEL_Files {
            get {
                return ResourceManager.GetString("IDS_LABEL_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folders:
        /// </summary>
        internal static string IDS_LABEL_Folders {
            get {
                return ResourceManager.GetString("IDS_LABEL_Folders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (no files)
        /// </summary>
        internal static string IDS_LABEL_NoFiles {
            get {
                return ResourceManager.GetString("IDS_LABEL_NoFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK
        /// </summary>
        internal static string IDS_LABEL_OK {
            get {
                return ResourceManager.GetString("IDS_LABEL_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault
        /// </summary>
        internal static string IDS_LABEL_Vault {
            get {
                return ResourceManager.GetString("IDS_LABEL_Vault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault File Browser
        /// </summary>
        internal static string IDS_LABEL_Vault_File_Browser {
            get {
                return ResourceManager.GetString("IDS_LABEL_Vault_File_Browser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is checked out to another user and cannot be checked in.
        /// </summary>
        internal static string IDS_MSG_CannotCheckIn {
            get {
                return ResourceManager.GetString("IDS_MSG_CannotCheckIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The open document has unsaved changes. Save a copy before it is replaced?
        /// </summary>
        internal static string IDS_MSG_Dirty_Doc {
            get {
                return ResourceManager.GetString("IDS_MSG_Dirty_Doc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged in
        /// </summary>
        internal static string IDS_MSG_LoggedIn {
            get {
                return ResourceManager.GetString("IDS_MSG_LoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Folder
        /// </summary>
        internal static string IDS_MSG_NewFolder {
            get {
                return ResourceManager.GetString("IDS_MSG_NewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test
        /// </summary>
        internal static string IDS_MSG_Test {
            get {
                return ResourceManager.GetString("IDS_MSG_Test", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault folder:
        /// </summary>
        internal static string IDS_MSG_VaultFolder {
            get {
                return ResourceManager.GetString("IDS_MSG_VaultFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault Location
        /// </summary>
        internal static string IDS_MSG_VaultLocation {
            get {
                return ResourceManager.GetString("IDS_MSG_VaultLocation", resourceCulture);
            }
        }
    }
}
