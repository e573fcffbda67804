using Autodesk.Catalyst.Components.Interfaces.Framework;

/// @namespace Autodesk::Storage namespace hold component providing save/load/version handling

namespace Autodesk.Catalyst.Components.Storage.PlugIn
{
    /// @class PlugIn Autodesk::Catalyst::Components::Storage::PlugIn::PlugIn
    /// @ingroup CoreComponentStorage
    /// @ingroup PluginClassRelationshipNotation
    /// Main StorageCore plugin, keeps a reference to the hosting application while it is active.\n

    public class PlugIn : IPlugIn
    {
        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::UniqueIdentifier
        string IPlugIn.UniqueIdentifier { get { return Globals.UniqueIdentifier; } }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::Flags
        PlugInFlags IPlugIn.Flags { get { return PlugInFlags.None; } }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnActivate()
        void IPlugIn.OnActivate(IApplication application)
        {
            // Other code reaches the host through this field. It is null before activation and
            // after deactivation.
            PlugIn.Application = application;
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnDeactivate()
        void IPlugIn.OnDeactivate()
        {
            PlugIn.Application = null;
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnCreateCommands()
        void IPlugIn.OnCreateCommands()
        {
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnDestroyCommands()
        void IPlugIn.OnDestroyCommands()
        {
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnCreateUI()
        void IPlugIn.OnCreateUI()
        {
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnDestroyUI()
        void IPlugIn.OnDestroyUI()
        {
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::RegisteredTypeFactories
        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // This plug-in registers no type factories.
                return null;
            }
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::OnCreatePropertiesUI()
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// @implements Autodesk::Catalyst::Components::Interfaces::Framework::IPlugin::Settings
        IFrameworkSettings IPlugIn.Settings
        {
            // There are no settings.
            get { return null; }
        }

        /// The static members form the interface to the PlugIn.
        static public IApplication Application;
    }
}
