using System.Reflection;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin
{
    #region Globals

    /// <summary>
    /// UniqueIdentifier is the name of the assembly that holds this class, so renaming the assembly
    /// changes the plug-in's identifier.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// This Assembly/Plugins Unique Identifier.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Factory class to registration type names.
        /// </summary>
        public class RegisteredTypeFactories
        {
        }

        /// <summary>
        /// A list of all types (strings) used/registered by this module.
        /// </summary>
        public class RegisteredTypes
        {
        }

        /// <summary>
        /// A list of all supported types with version information.
        /// </summary>
        public class RegisteredTypeVersions
        {
        }

        /// <summary>
        /// A list of all registered events by name.
        /// </summary>
        public class RegisteredEvents
        {
        }
    }

    #endregion
}
