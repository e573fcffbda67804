/*
 * The plug-in entry point for the styles component. OnActivate subscribes to document-opened
 * events and registers a rendering-style adorner service, and OnDeactivate removes both. After
 * each document opens, the preset rendering styles are created in it. The plug-in supplies one
 * type factory, and its command, UI and property hooks do nothing.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Styles.Services;

namespace Autodesk.Catalyst.Components.Styles.PlugIn
{
    public class PlugIn : IPlugIn
    {
        private Application mApplication;
        private RenderingStyleAdornerService mRenderingStyleAdornerService;

        string IPlugIn.UniqueIdentifier => Globals.UniqueIdentifier;

        PlugInFlags IPlugIn.Flags => PlugInFlags.None;

        void IPlugIn.OnActivate(IApplication application)
        {
            // The framework application must be the concrete Application type, because the event
            // manager and service manager are reached through it.
            mApplication = application as Application;

            mApplication.EventManager.DocumentEvents.OnDocumentEventOpened += this.DocumentEvents_OnDocumentEventOpened;

            mRenderingStyleAdornerService = new RenderingStyleAdornerService();
            mApplication.ServiceManager.RegisterService(mRenderingStyleAdornerService);
        }

        private void DocumentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
        {
            // The handler runs for more than one timing. Presets are created only once the
            // document has finished opening.
            if (context.Timing == Interfaces.Framework.Events.EventContextTiming.After)
            {
                RenderingStyleCreator.Instance.CreatePresetStyles(context.Document);
            }
        }

        void IPlugIn.OnDeactivate()
        {
            // This relies on OnActivate having run, since it reuses mApplication and the same
            // service instance it registered.
            mApplication.EventManager.DocumentEvents.OnDocumentEventOpened -= this.DocumentEvents_OnDocumentEventOpened;
            mApplication.ServiceManager.UnregisterService(mRenderingStyleAdornerService);
        }

        void IPlugIn.OnCreateCommands()
        {

        }

        void IPlugIn.OnDestroyCommands()
        {

        }

        void IPlugIn.OnCreateUI()
        {

        }

        void IPlugIn.OnDestroyUI()
        {

        }

        Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // A new collection is built on every get, and it holds only Factory.Instance.
                Interfaces.Types.RegisteredTypeFactories typeFactories = new Interfaces.Types.RegisteredTypeFactories();
                typeFactories.Add(Factory.Instance);
                return typeFactories;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {

        }

        /// <summary>
        /// This plug-in provides no settings object.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings => null;
    }
}
