// Stand-in for the framework's common UI plug-in: registers its commands, the one that ends a viewing command
// (CommandViewTerminate) and the rendering effects (ambient occlusion, floor shadow, silhouettes, floor
// reflection), plain: the effects are the renderer's, and the renderer stand-in draws nothing.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.UI.Common.Commands.View;

namespace Autodesk.Catalyst.UI.Common.PlugIn
{
    public class PlugIn : IPlugIn
    {
        private Application mApplication;

        public string UniqueIdentifier
        {
            get { return "Catalyst-UI-Common-PlugIn"; }
        }

        public PlugInFlags Flags
        {
            get { return PlugInFlags.None; }
        }

        public RegisteredTypeFactories RegisteredTypeFactories
        {
            get { return null; }
        }

        public IFrameworkSettings Settings
        {
            get { return null; }
        }

        public void OnActivate(IApplication application)
        {
            mApplication = application as Application;
        }

        public void OnDeactivate()
        {
        }

        public void OnCreateCommands()
        {
            Autodesk.Catalyst.Components.Framework.Objects.Commands commands = mApplication.CommandManager.Commands;
            commands.Add(new CommandViewTerminate(mApplication));
            foreach (string name in new[] { Globals.CommandRenderingStyleAmbientOcclusion, Globals.CommandRenderingStyleFloorShadow,
                Globals.CommandRenderingStyleSilhouettes, Globals.CommandRenderingStyleFloorReflection })
                commands.Add(new PlainCommand(mApplication, name));
        }

        public void OnDestroyCommands()
        {
        }

        public void OnCreateUI()
        {
        }

        public void OnDestroyUI()
        {
        }

        public void OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }
    }
}
