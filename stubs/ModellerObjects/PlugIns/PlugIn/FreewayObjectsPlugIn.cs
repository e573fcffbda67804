// Stand-in for the modeller's object plug-in: it hands the framework the modeller's document type
// (FreewayDocumentFactory) and, on activation, registers the document service whose default type that
// is, and the event sources of the modeller's objects and of the model layer (sketch, sketch grid,
// browser objects, assembly constraints, component instances, images, section planes, model window)
// that the modeller's UI plug-ins listen to.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Events;

namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    public class FreewayObjectsPlugIn : IPlugIn
    {
        private readonly RegisteredTypeFactories mRegisteredTypeFactories = new RegisteredTypeFactories { FreewayDocumentFactory.Instance };

        string IPlugIn.UniqueIdentifier { get { return Globals.UniqueIdentifier; } }

        PlugInFlags IPlugIn.Flags { get { return PlugInFlags.NONE; } }

        void IPlugIn.OnActivate(IApplication application)
        {
            Application app = application as Application;
            app.ServiceManager.RegisterService(new DocumentService(FreewayDocumentFactory.Instance.RegisteredTypes[0]));
            foreach (Autodesk.Catalyst.Components.Framework.Events.Events events in new Autodesk.Catalyst.Components.Framework.Events.Events[] { new SketchEvents(app), new SketchGridEvents(app),
                new FreewayObjectEvents(app), new AssyConstraintEvents(app), new ComponentInstanceEvents(app), new ImagesEvents(app), new SectionPlaneEvents(app), new ModelWindowEvents(app) })
                if (app.EventManager[events.UniqueIdentifier] == null)
                    app.EventManager.Add(events);
        }

        void IPlugIn.OnDeactivate() { }
        void IPlugIn.OnCreateCommands() { }
        void IPlugIn.OnDestroyCommands() { }
        void IPlugIn.OnCreateUI() { }
        void IPlugIn.OnDestroyUI() { }
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories { get { return mRegisteredTypeFactories; } }
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI) { }
        IFrameworkSettings IPlugIn.Settings { get { return null; } }
    }
}
