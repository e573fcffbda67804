/*
 * Holds the identifiers the profile types are registered and versioned under: the plug-in name
 * taken from the assembly name, one GUID per stored type, the factory GUID and the version enums.
 */
using System;
using System.Reflection;

namespace Autodesk.Catalyst.Components.Profiles.PlugIn
{
    public class Globals
    {
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        public class RegisteredTypes
        {
            public static Guid Profile = new Guid("{FA939E1F-87A1-4891-8E87-D4E58227741C}");
            public static Guid Paths = new Guid("{0D9EFB6D-0BAC-497f-8D02-5D7B36463B89}");
            public static Guid Path = new Guid("{4C6E5350-7933-4def-A57A-90C4D214E662}");

        }

        public class RegisteredTypeFactories
        {
            public static Guid Default = new Guid("{CEF0E574-F574-4C1A-ABA5-85A85B9b0E8D}");
        }

        public class RegisteredTypeVersions
        {
            public enum Profile
            {
                Initial = 0,
                SupportNoFilledStyle = 1,
                /// <summary>
                /// Current is the version Factory registers. Profile.Load has a case for each of
                /// the values 0 and 1.
                /// </summary>
                Current = SupportNoFilledStyle
            };

            /// <summary>
            /// Paths and Path have only one version, and their Load methods do not check it.
            /// </summary>
            public enum Paths
            {
                Initial = 0,
                Current = Initial
            }

            public enum Path
            {
                Initial = 0,
                Current = Initial
            }
        }
    }
}
