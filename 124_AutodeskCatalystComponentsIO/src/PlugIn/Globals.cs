/*
 * Holds the plug-in's identifier, the executing assembly's simple name read once at type
 * initialization, and three empty nested classes for registered type factories, types and
 * versions.
 */
using System.Reflection;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.IO.PlugIn
{
    public class Globals
    {
        #region Unique Identifier

        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        #endregion

        #region Registered types

        public class RegisteredTypeFactories
        {
        }

        public class RegisteredTypes
        {
        }

        public class RegisteredTypeVersions
        {
        }

        #endregion
    }
}
