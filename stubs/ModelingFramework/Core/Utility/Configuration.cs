// Stand-in for the modelling framework: where the application is installed and keeps its shared settings.
using System;
using System.IO;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class Configuration
    {
        public static DirectoryInfo ApplicationLocation
        {
            get { return new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); }
        }
    

        /// <summary>The settings shared by the machine's users: the folder the setting
        /// CATALYST_GLOBAL_SETTINGS names, else Catalyst in the common application data folder.</summary>
        public static DirectoryInfo GlobalSettingsLocation
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("CATALYST_GLOBAL_SETTINGS");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Catalyst");
                return new DirectoryInfo(folder);
            }
        }

        /// <summary>The platform the process runs as: "x64" or "x86".</summary>
        public static string ExecutingPlatformLabel
        {
            get { return Environment.Is64BitProcess ? "x64" : "x86"; }
        }

        /// <summary>Where the plug-ins built for this platform are: the application's folder here.</summary>
        public static DirectoryInfo PlatformSpecificPluginLocation
        {
            get { return ApplicationLocation; }
        }

        /// <summary>The kinds of build the application is made in.</summary>
        public enum BuildTypeEnum
        {
            Debug,
            Internal,
            BuildType_Public,
        }

        /// <summary>The kind of build that runs (the host sets it; a shipped build is public).</summary>
        public static BuildTypeEnum BuildType { get; set; } = BuildTypeEnum.BuildType_Public;

        /// <summary>The user's settings folder of the application.</summary>
        public static DirectoryInfo UserSettingsLocation
        {
            get { return new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Catalyst")); }
        }
    }
}
