namespace PriveRo.LidarAccessAPI.Core {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class LidarAccessAPISettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static LidarAccessAPISettings defaultInstance = ((LidarAccessAPISettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new LidarAccessAPISettings())));
        
        public static LidarAccessAPISettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public ulong MinCountPointsForGeneralization {
            get {
                return ((ulong)(this["MinCountPointsForGeneralization"]));
            }
            set {
                this["MinCountPointsForGeneralization"] = value;
            }
        }
    }
}
