// Stand-in for the modelling framework: the interface every plug-in class implements.
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IPlugIn
    {
        string UniqueIdentifier { get; }
        PlugInFlags Flags { get; }
        RegisteredTypeFactories RegisteredTypeFactories { get; }
        IFrameworkSettings Settings { get; }
        void OnActivate(IApplication application);
        void OnDeactivate();
        void OnCreateCommands();
        void OnDestroyCommands();
        void OnCreateUI();
        void OnDestroyUI();
        void OnCreatePropertiesUI(IPropertyUI propUI);
    }
}
