/*
 * Runs the display plug-in's lifecycle. OnActivate installs the renderer factory, then creates six
 * event handler objects and adds each one to the application's event manager. It also publishes
 * the static Instance, maps display settings to the plug-in id, creates the self-registering
 * services, and starts the resolve thread pool if one exists. OnDeactivate reverses this: it saves
 * user settings, shuts down the factory, removes each handler through its own Application, clears
 * Instance and stops the pool. OnDeactivate dereferences the handler fields and the factory, so it
 * relies on OnActivate having run first.
 */
using System;

using Autodesk.Catalyst;

using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Names;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Types;

using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Attributes;


using Autodesk.Catalyst.Components.Display.Events;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Services;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;

namespace Autodesk.Catalyst.Components.Display.PlugIn
{
    public class PlugIn : IPlugIn
    {
        #region Class Members

        /// <summary>
        /// This is null until OnActivate assigns it, and OnDeactivate sets it back to null.
        /// </summary>
        private static PlugIn kPlugIn = null;
        #endregion

        #region Class Methods
        /// <summary>
        /// All six handler fields stay null until OnActivate, so their property getters return null
        /// before activation and keep the old objects after deactivation.
        /// </summary>
        private Events.TreeNodeEvents mTreeEvents = null;
        private Events.SceneEvents mSceneEvents = null;
        private Events.ViewEvents mViewEvents = null;
        private Events.PickEvents mPickEvents = null;
        private Events.ViewFidelityEvents mViewFidelityEvents = null;
        private Events.RealisticRenderingEvents mRealistRenderingEvents = null;

        public PlugIn()
        {
        }
        #endregion

        #region Class Properties
        /// <summary>
        /// This is only valid between activation and deactivation; at any other time it returns
        /// null.
        /// </summary>
        public static PlugIn Instance
        {
            get { return kPlugIn; }
        }

        public Events.TreeNodeEvents TreeEvents
        {
            get { return mTreeEvents; }
        }

        public Events.SceneEvents SceneEvents
        {
            get { return mSceneEvents; }
        }

        public Events.ViewEvents ViewEvents
        {
            get { return mViewEvents; }
        }
        public Events.PickEvents PickEvents
        {
            get { return mPickEvents; }
        }

        public Events.ViewFidelityEvents ViewFidelityEvents
        {
            get { return mViewFidelityEvents; }
        }

        public Events.RealisticRenderingEvents RealisticRenderingEvents
        {
            get { return mRealistRenderingEvents; }
        }

        #endregion

        #region Public IPlugIn Members
        #region IPlugIn Members

        string IPlugIn.UniqueIdentifier
        {
            // The same identifier is the settings key that OnActivate maps the display settings
            // to.
            get { return Globals.UniqueIdentifier; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.None; }
        }


        void IPlugIn.OnActivate(IApplication application)
        {
            // The factory is installed first, so the event objects created below already find it.
            Singletons.RendererFactory = Factory.Instance;

            // Must be done after event changers are up and running.
            mTreeEvents = new Events.TreeNodeEvents(application);
            // Each handler is registered right after it is constructed; OnDeactivate removes these
            // same instances.
            application.EventManager.Add(mTreeEvents);

            // Must be done after event changers are up and running.
            mSceneEvents = new Events.SceneEvents(application);
            application.EventManager.Add(mSceneEvents);

            mViewEvents = new Events.ViewEvents(application);
            application.EventManager.Add(mViewEvents);

            mPickEvents = new Events.PickEvents(application);
            application.EventManager.Add(mPickEvents);

            mViewFidelityEvents = new Events.ViewFidelityEvents(application);
            application.EventManager.Add(mViewFidelityEvents);

            mRealistRenderingEvents = new Events.RealisticRenderingEvents(application);
            application.EventManager.Add(mRealistRenderingEvents);

            // Keep the instance around so it can be accessed by others.
            PlugIn.kPlugIn = this;

            // register display settings, so they automatically get serialized and deserialized
            application.Settings.Map(Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings.UniqueIdentifier, ((IPlugIn)this).UniqueIdentifier);

            // instantiate and self-register these objects with the appropriate factories and managers

            //--- RendererDataService ---//
            new DefaultRendererDataService();

            //--- DefaultGroundPositionService ---//
            new DefaultGroundPositionService(application);

            // The pool is started only if an instance is already present; nothing here creates
            // one.
            if ( ResolveThreadPool.Instance != null )
            {
                ResolveThreadPool.Instance.Start();
            }
        }

        void IPlugIn.OnDeactivate()
        {
            // Serialize the user settings to the local machine.
            if ( Settings.Instance != null )
            {
                // Settings are written under the DisplaySettings identifier that OnActivate mapped
                // to this plug-in.
                Core.Utility.Settings.SerializeUserSettings<Settings>(Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings.UniqueIdentifier, Settings.Instance);
            }

            // ShutDown runs before the reference is cleared. Without a prior OnActivate,
            // Singletons.RendererFactory has not been set by this plug-in.
            Singletons.RendererFactory.ShutDown();
            Singletons.RendererFactory = null;

            // Removal goes through each handler's own Application reference, so the application is
            // not passed in here.
            mTreeEvents.Application.EventManager.Remove(mTreeEvents);
            mSceneEvents.Application.EventManager.Remove(mSceneEvents);
            mViewEvents.Application.EventManager.Remove(mViewEvents);
            mPickEvents.Application.EventManager.Remove(mPickEvents);
            mViewFidelityEvents.Application.EventManager.Remove(mViewFidelityEvents);
            mRealistRenderingEvents.Application.EventManager.Remove(mRealistRenderingEvents);

            PlugIn.kPlugIn = null;

            if ( ResolveThreadPool.Instance != null )
            {
                // Stopping happens before Instance is cleared. After this, OnActivate skips the
                // start step while Instance remains null.
                ResolveThreadPool.Instance.Stop();
                ResolveThreadPool.Instance = null;
            }
        }

        /// <summary>
        /// The command, UI and property-UI hooks do nothing for this plug-in.
        /// </summary>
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

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Each read builds a new collection holding only Factory.Instance.
                RegisteredTypeFactories factories = new RegisteredTypeFactories();
                factories.Add(Factory.Instance);
                return factories;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            // The framework reads the display Settings singleton through this property.
            get { return Settings.Instance; }
        }
        #endregion
        #endregion
    }
}
