namespace Autodesk.Catalyst.Freeway.Translators.Parasolid.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.Translators.Parasolid.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ParasolidBinaryFileFilterDescription {
            get {
                return ResourceManager.GetString("ParasolidBinaryFileFilterDescription", resourceCulture);
            }
        }
        
        internal static string ParasolidBinaryFileFilterExtensions {
            get {
                return ResourceManager.GetString("ParasolidBinaryFileFilterExtensions", resourceCulture);
            }
        }
        
        internal static string ParasolidBinaryTranslatorUniqueIdentifier {
            get {
                return ResourceManager.GetString("ParasolidBinaryTranslatorUniqueIdentifier", resourceCulture);
            }
        }
        
        internal static string ParasolidTextFileFilterDescription {
            get {
                return ResourceManager.GetString("ParasolidTextFileFilterDescription", resourceCulture);
            }
        }
        
        internal static string ParasolidTextFileFilterExtensions {
            get {
                return ResourceManager.GetString("ParasolidTextFileFilterExtensions", resourceCulture);
            }
        }
        
        internal static string ParasolidTextTranslatorUniqueIdentifier {
            get {
                return ResourceManager.GetString("ParasolidTextTranslatorUniqueIdentifier", resourceCulture);
            }
        }
    }
}
