using System.Reflection;

namespace Autodesk.Catalyst.Components.Storage.PlugIn
{
    /// @class Globals Autodesk::Catalyst::Components::Storage::PlugIn::Globals
    /// @headerfile Storage.Core.Components/StorageExport.h
    /// @ingroup CoreComponentStorage
    /// @brief Constant values defined in the PlugIn for this component

    public class Globals
    {
        /// <summary>
        /// The plug-in identifier is the assembly's simple name, so renaming the assembly changes
        /// the identity the host sees.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        /// @class RegisteredTypeFactories Autodesk::Catalyst::Components::Storage::PlugIn::Globals::RegisteredTypeFactories
        /// @ingroup Globals
        /// @ingroup CoreComponentStorage
        /// @headerfile Storage.Core.Components/StorageExport.h
        /// @brief Constant value used for the register type factory name
        public class RegisteredTypeFactories
        {
        }

        /// @class RegisteredTypes Autodesk::Catalyst::Components::Storage::PlugIn::Globals::RegisteredTypes
        /// @ingroup Globals
        /// @ingroup CoreComponentStorage
        /// @headerfile Storage.Core.Components/StorageExport.h
        /// @brief Constant value used for the registered types
        public class RegisteredTypes
        {
        }

        /// @class RegisteredTypeVersions Autodesk::Catalyst::Components::Storage::PlugIn::Globals::RegisteredTypeVersions
        /// @ingroup Globals
        /// @ingroup CoreComponentStorage
        /// @headerfile Storage.Core.Components/StorageExport.h
        /// @brief Constant value used for the registered type versions
        public class RegisteredTypeVersions
        {
        }
    }
}
