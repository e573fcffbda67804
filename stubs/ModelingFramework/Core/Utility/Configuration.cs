// Stand-in for the modelling framework: where the application is installed.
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
    

        /// <summary>Where the plug-ins built for this platform are: the application's folder here.</summary>
        public static DirectoryInfo PlatformSpecificPluginLocation
        {
            get { return ApplicationLocation; }
        }
    }
}
