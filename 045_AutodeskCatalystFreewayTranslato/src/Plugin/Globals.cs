/*
 * Holds the plug-in identifier, taken from the executing assembly's name when the type loads, plus
 * empty nested classes for registered types, factories and versions.
 */
using System.Reflection;
using Autodesk.Catalyst.Freeway.Components;

namespace Autodesk.Catalyst.Freeway.Translators.Parasolid.Plugin
{
    public class Globals
    {
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        public class RegisteredTypes
        {
        }

        public class RegisteredTypeFactories
        {
        }

        public class RegisteredTypeVersions
        {
        }
    }
}
