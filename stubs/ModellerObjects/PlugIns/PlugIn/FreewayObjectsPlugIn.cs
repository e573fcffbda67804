// Stand-in for the modeller's object plug-in, as far as its event sources go: on activation it
// registers the sketch and sketch-grid event sources that the modeller's UI plug-ins listen to.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.PlugIns.Events;

namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    public class FreewayObjectsPlugIn : IPlugIn
    {
        string IPlugIn.UniqueIdentifier { get { return Globals.UniqueIdentifier; } }

        PlugInFlags IPlugIn.Flags { get { return PlugInFlags.NONE; } }

        void IPlugIn.OnActivate(IApplication application)
        {
            Application app = application as Application;
            if (app.EventManager["Freeway-Sketch-Events-Sketch"] == null)
                app.EventManager.Add(new SketchEvents(app));
            if (app.EventManager["Freeway-Sketch-Events-SketchGrid"] == null)
                app.EventManager.Add(new SketchGridEvents(app));
        }

        void IPlugIn.OnDeactivate() { }
        void IPlugIn.OnCreateCommands() { }
        void IPlugIn.OnDestroyCommands() { }
        void IPlugIn.OnCreateUI() { }
        void IPlugIn.OnDestroyUI() { }
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories { get { return null; } }
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI) { }
        IFrameworkSettings IPlugIn.Settings { get { return null; } }
    }
}
