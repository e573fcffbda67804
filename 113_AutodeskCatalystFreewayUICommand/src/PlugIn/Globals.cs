using System.Reflection;

namespace Autodesk.Catalyst.Freeway.UI.Commands.PlugIn
{
    /// <summary>
    /// Provides the values required by Catalyst.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// The plug-in's unique identifier.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Registered types definitions.
        /// </summary>
        public class RegisteredTypes
        {
        }

        /// <summary>
        /// The registered type versions.
        /// </summary>
        public class RegisteredTypeVersions
        {
        }

        /// <summary>
        /// The registered type factories.
        /// </summary>
        public class RegisteredTypeFactories
        {
        }
    }
}
