// Stand-in for the host's renderer: the host's own plug-in, handing over the renderer factory and the model layer's
// (its stored types); activated, it adds the model layer's camera events, which the host fires when a camera operation
// ends, and keeps the user's model settings (the renderer models are drawn with), written with their defaults on the
// first start.
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HostRendererPlugIn : IPlugIn
    {
        private readonly RegisteredTypeFactories mFactories = new RegisteredTypeFactories { new HostRendererFactory(), Model.PlugInImplementation.Factory.Instance };

        public string UniqueIdentifier
        {
            get { return "HostRenderer"; }
        }

        public PlugInFlags Flags
        {
            get { return PlugInFlags.None; }
        }

        public RegisteredTypeFactories RegisteredTypeFactories
        {
            get { return mFactories; }
        }

        public IFrameworkSettings Settings
        {
            get { return null; }
        }

        public void OnActivate(IApplication application)
        {
            Application app = (Application)application;
            app.EventManager.Add(new Autodesk.Catalyst.Components.Model.Events.CameraEvents(app));
            string id = Autodesk.Catalyst.Components.Interfaces.Names.Settings.ModelSettings.UniqueIdentifier;
            if (Core.Utility.Settings.DeserializeUserSettings<Model.Settings.ModelSettings>(id) == null)
                Core.Utility.Settings.SerializeUserSettings(id, new Model.Settings.ModelSettings());
        }

        public void OnDeactivate() { }
        public void OnCreateCommands() { }
        public void OnDestroyCommands() { }
        public void OnCreateUI() { }
        public void OnDestroyUI() { }
        public void OnCreatePropertiesUI(IPropertyUI propUI) { }
    }
}
