namespace PriveRo.IsdCodecAPI.Core
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class IsdCodecApiSettings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static IsdCodecApiSettings defaultInstance = ((IsdCodecApiSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new IsdCodecApiSettings())));
        
        public static IsdCodecApiSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public ulong MinCountPointsForGeneralization
        {
            get
            {
                return ((ulong)(this["MinCountPointsForGeneralization"]));
            }
            set
            {
                this["MinCountPointsForGeneralization"] = value;
            }
        }
    }
}
