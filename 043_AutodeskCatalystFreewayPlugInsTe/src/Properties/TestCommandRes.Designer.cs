namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TestCommandRes {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TestCommandRes() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.PlugIns.TestCommands.Properties.TestCommandRes", typeof(TestCommandRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Body Checksum: .
        /// </summary>
        internal static string IDS_BODY_CHECKSUM_TEXT {
            get {
                return ResourceManager.GetString("IDS_BODY_CHECKSUM_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The checksums are different..
        /// </summary>
        internal static string IDS_CHECKSUM_DIFFERENT_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_CHECKSUM_DIFFERENT_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The checksums are the same..
        /// </summary>
        internal static string IDS_CHECKSUM_SAME_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_CHECKSUM_SAME_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edge Tag.
        /// </summary>
        internal static string IDS_EDGE_TAG_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_EDGE_TAG_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Debug.
        /// </summary>
        internal static string IDS_FEATURE_DEBUG_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_FEATURE_DEBUG_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Face Tag.
        /// </summary>
        internal static string IDS_FR_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_FR_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incremental Faceting.
        /// </summary>
        internal static string IDS_INCREMENTAL_FACETING {
            get {
                return ResourceManager.GetString("IDS_INCREMENTAL_FACETING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make Concentric.
        /// </summary>
        internal static string IDS_MAKE_CONCENTRIC_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAKE_CONCENTRIC_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make Coplanar.
        /// </summary>
        internal static string IDS_MAKE_COPLANAR_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAKE_COPLANAR_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make Parallel.
        /// </summary>
        internal static string IDS_MAKE_PARALLEL_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAKE_PARALLEL_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make Perpendicular.
        /// </summary>
        internal static string IDS_MAKE_PERPENDICULAR_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAKE_PERPENDICULAR_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Movement.
        /// </summary>
        internal static string IDS_MOVE_SOLVE_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MOVE_SOLVE_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string IDS_OFFSET_SOLVE_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_OFFSET_SOLVE_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point On Entity.
        /// </summary>
        internal static string IDS_POINT_ON_ENTITY_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_POINT_ON_ENTITY_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Debug.
        /// </summary>
        internal static string IDS_RIBBON_GROUP_PAGE_DEBUG_TEXT {
            get {
                return ResourceManager.GetString("IDS_RIBBON_GROUP_PAGE_DEBUG_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        internal static string IDS_RIBBON_GROUP_PAGE_MODEL_TEXT {
            get {
                return ResourceManager.GetString("IDS_RIBBON_GROUP_PAGE_MODEL_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Test.
        /// </summary>
        internal static string IDS_RIBBON_PAGE_AUTOMATION_TEXT {
            get {
                return ResourceManager.GetString("IDS_RIBBON_PAGE_AUTOMATION_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Design.
        /// </summary>
        internal static string IDS_RIBBON_PAGE_DESIGN_TEXT {
            get {
                return ResourceManager.GetString("IDS_RIBBON_PAGE_DESIGN_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select By Point.
        /// </summary>
        internal static string IDS_SELECT_BY_POINT_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_SELECT_BY_POINT_BUTTON_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        internal static string IDS_TAG_DEBUG_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_TAG_DEBUG_BUTTON_TEXT", resourceCulture);
            }
        }
    }
}
