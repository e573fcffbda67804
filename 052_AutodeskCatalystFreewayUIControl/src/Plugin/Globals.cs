/*
 * Exposes the executing assembly's simple name as UniqueIdentifier, computed once when the class
 * is first used; the three nested registration classes have no members.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin
{
    using System.Reflection;

    public class Globals
    {
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        #region Factories
        public class RegisteredTypeFactories
        {
        }
        #endregion


        #region Types
        public class RegisteredTypes
        {
        }
        #endregion


        #region Versions
        public class RegisteredTypeVersions
        {
        }
        #endregion
    }
}
