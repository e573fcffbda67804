/*
 * Supplies the identifiers shared by the plug-in and its type factory: the executing assembly's
 * name as the plug-in identifier, and one fixed factory GUID.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces;
using System.Reflection;

namespace Autodesk.Catalyst.Freeway.Components.Slicer
{
    public class Globals
    {
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        public class RegisteredTypeFactories
        {
            /// <summary>
            /// Returned unchanged by Factory.UniqueIdentifier, so this value identifies the factory
            /// that PlugIn registers.
            /// </summary>
            public static Guid Default = new Guid("{9280E20F-8E7A-4657-9EE8-D573031BAD76}");
        }

        public class RegisteredTypes
        {
        }

        public class RegisteredTypeVersions
        {
        }
    }
}
