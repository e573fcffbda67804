/*
 * Connects a context-menu manager to the host application's plug-in lifecycle. Activation stores
 * the host application and builds the manager, and the UI create and destroy callbacks then
 * initialize and uninitialize it. The command, deactivation and properties-UI callbacks do
 * nothing, and the type factories and settings are returned as null.
 */
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.UIFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.UI.Common;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin
{
    /// <summary>
    /// Plugin wrapper around the CtxMenu UI.
    /// </summary>
    public class CtxMenuPlugIn : IPlugIn
    {
        /// <summary>
        /// Set by the as-cast in OnActivate, so it stays null when the host object is not this
        /// concrete Application type.
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        private CtxMenuManager mCtxMenuMgr;

        public CtxMenuPlugIn()
        {
        }

        #region IPlugIn members

        string IPlugIn.UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        Catalyst.Components.Interfaces.Framework.PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.Private; }
        }

        /// <summary>
        /// Must run before OnCreateUI; otherwise the manager is still null and the UI callbacks
        /// skip their work.
        /// </summary>
        void IPlugIn.OnActivate(IApplication application)
        {
            // Save a reference to the application
            mApplication = application as Catalyst.Components.Framework.Objects.Application;

            // Create the UI manager
            mCtxMenuMgr = new CtxMenuManager(mApplication);
        }

        void IPlugIn.OnDeactivate()
        {
        }

        void IPlugIn.OnCreateCommands()
        {
        }

        void IPlugIn.OnDestroyCommands()
        {
        }

        void IPlugIn.OnCreateUI()
        {
            // Init the UI
            if (null != mCtxMenuMgr)
            {
                // The null check lets UI callbacks that arrive before activation pass without
                // error.
                mCtxMenuMgr.Initialize();
            }
        }

        void IPlugIn.OnDestroyUI()
        {
            // Clean up the UI
            if (null != mCtxMenuMgr)
            {
                mCtxMenuMgr.UnInitialize();
            }
        }

        Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            // Null means this plug-in registers no type factories.
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        Catalyst.Components.Interfaces.Framework.IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }
        #endregion // IPlugIn members
    }
}
