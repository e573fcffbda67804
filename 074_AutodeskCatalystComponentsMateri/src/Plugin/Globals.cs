using System.Reflection;

namespace Autodesk.Catalyst.Components.MaterialSelector.Plugin
{
    /// <summary>
    /// Global resources for your plugin.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// The string that represents this plugin.
        /// This static value should be initialized once and left
        /// alone for the remainder of the plugin's life.
        /// </summary>
        public static readonly string UniqueIdentifier =
            Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Create a structure for holding the GUIDs of
        /// the TypeFactories which were registered with the
        /// Type Management System. This way there is no magic
        /// number being passed around the code to specify a TypeFactoryID.
        /// </summary>
        public class RegisteredTypeFactories
        {
        }

        /// <summary>
        /// Create a structure for holding the GUIDs of
        /// the Classes which were registered with the
        /// Type Management System. This way there is no magic
        /// number being passed around the code to specify a ClassID.
        /// </summary>
        public class RegisteredTypes
        {
        }

        /// <summary>
        /// Create a structure for holding the GUIDs of
        /// the versions of the TypeFactories which were registered with the
        /// Type Management System. This way there is no magic
        /// number being passed around the code to specify a TypeFactory version.
        /// </summary>
        public class RegisteredTypeVersions
        {
        }
    }
}
