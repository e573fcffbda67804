/*
 * Plug-in entry point. On activation it creates ribbon, application menu, progress bar and status
 * bar event handlers for the host application and registers each with the application's event
 * manager; on deactivation it unregisters them. Its command, UI and properties hooks have empty
 * bodies, and it returns null for settings and type factories.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Controls.Events;

namespace Autodesk.Catalyst.Components.Controls.PlugIn
{
    public class PlugIn : IPlugIn
    {
        RibbonEvents mRibbonEvents;
        ApplicationMenuEvents mApplicationMenuEvents;
        ProgressBarEvents mProgressBarEvents;
        StatusBarEvents mStatusBarEvents;

        public PlugIn()
        {
        }        

        string IPlugIn.UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.AutoCreateCommands; }
        }

        /// <summary>
        /// The handlers are kept in fields so that OnDeactivate can remove the same instances that
        /// were registered here.
        /// </summary>
        void IPlugIn.OnActivate(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
        {   
            mRibbonEvents = new RibbonEvents(application);
            application.EventManager.Add(mRibbonEvents);

            mApplicationMenuEvents = new ApplicationMenuEvents(application);
            application.EventManager.Add(mApplicationMenuEvents);

            mProgressBarEvents = new ProgressBarEvents(application);
            application.EventManager.Add(mProgressBarEvents);

            mStatusBarEvents = new StatusBarEvents(application);
            application.EventManager.Add(mStatusBarEvents);
        }

        /// <summary>
        /// Relies on OnActivate having run, because each field is dereferenced without a null
        /// check. Each handler is removed through the application it was created with.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
            mRibbonEvents.Application.EventManager.Remove(mRibbonEvents);
            mApplicationMenuEvents.Application.EventManager.Remove(mApplicationMenuEvents);
            mProgressBarEvents.Application.EventManager.Remove(mProgressBarEvents);
            mStatusBarEvents.Application.EventManager.Remove(mStatusBarEvents);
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

        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        Autodesk.Catalyst.Components.Interfaces.Framework.IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }
    }
}
