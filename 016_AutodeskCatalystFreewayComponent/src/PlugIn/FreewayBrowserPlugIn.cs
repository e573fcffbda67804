using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Freeway.Components.Browser.PlugIn
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

    /// <summary>
    /// The Freeway plugin.
    /// </summary>
    public class FreewayBrowserPlugIn : IPlugIn
    {
        /// <summary>
        /// The Browser manager.
        /// </summary>
        private static BrowserManager mMgr = null;


        /// <summary>
        /// The control context.
        /// </summary>
        private static ControlContext mControlContext = null;

        /// <summary>
        /// Dummy controls (needed to ensure these controls can be used in profiles).
        /// </summary>
        private static List<RibbonControl> mDummyControls = new List<RibbonControl>();

        /// <summary>
        /// The application.
        /// </summary>
        private Application mApplication;

        /// <summary>
        /// Initializes a new instance of the FreewayBrowserPlugIn class.
        /// </summary>
        public FreewayBrowserPlugIn()
        {
        }

        /// <summary>
        /// Gets BrowserManager.
        /// </summary>
        public static BrowserManager BrowserManager
        {
            // Null until OnActivate has run; it is replaced on every activation.
            get { return mMgr; }
        }

        #region IPlugIn implementation

        /// <summary>
        ///   Gets the unique ID of the plug-in.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        /// <summary>
        ///   Gets plug-in flags.
        /// </summary>
        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.ForgetOptionsOnUninstall; }
        }

        /// <summary>
        ///   Called when the plug-in is activated.
        /// </summary>
        /// <param name = "application">The application object.</param>
        void IPlugIn.OnActivate(IApplication application)
        {
            // The cast yields null if the host passes some other IApplication implementation, and
            // OnCreateUI would then fail when it reaches ControlManager.
            this.mApplication = application as Application;
            // The manager must exist before OnCreateUI, which calls CreateControls on it without a
            // null check.
            mMgr = new BrowserManager(this.mApplication);
        }

        /// <summary>
        ///   Called when the plug-in is deactivated.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
        }

        /// <summary>
        ///   Called when the plug-in needs to create commands.
        /// </summary>
        void IPlugIn.OnCreateCommands()
        {
        }

        /// <summary>
        ///   Called when the plug-in needs to destroy commands.
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        ///   Called when the plug-in needs to create menus and toolbars.
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
            mMgr.CreateControls();
            // The context is keyed by the plug-in's unique identifier and must exist before
            // CreateTemporaryControls, which defines its buttons through it.
            mControlContext = mApplication.ControlManager.ControlContexts.Create(Globals.UniqueIdentifier);
            // The placeholder buttons are created last, after the manager's own controls and the
            // context.
            CreateTemporaryControls();
        }

        /// <summary>
        ///   Called when the plug-in needs to destroy menus and toolbars.
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
            // Teardown runs in the reverse order of OnCreateUI: the manager's controls first, then
            // the context that owns the placeholder buttons, then the local list of buttons.
            mMgr.DisposeControls();
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
            // The list is static, so clearing it stops a later OnCreateUI from adding a second set
            // of buttons on top of stale ones.
            mDummyControls.Clear();
        }

        /// <summary>
        ///   Gets registered type factories.
        /// </summary>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            // Returning null means this plug-in registers no type factories.
            get { return null; }
        }

        /// <summary>
        ///   Called when the properties dialog is open, to create settings command handler object.
        /// </summary>
        /// <param name = "propUI">The settings command handler.</param>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        ///   Gets plug-in settings.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        {
            // Returning null means this plug-in exposes no settings object.
            get { return null; }
        }
        #endregion

        /// <summary>
        /// Creates temporary buttons so their profiles will be retained.
        /// </summary>
        private void CreateTemporaryControls()
        {
            // Each ID is a command-name prefix plus a suffix, so these buttons share the naming
            // scheme of the real offset and activate commands.
            string id = FreewayInterfaces.Names.Commands.OffsetCommand + "EditFillet";
            RibbonControlButton newButton = mControlContext.ControlDefinitions.CreateRibbonControlButton(id);
            newButton.Text = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.RibbonControlEditFillet;
            mDummyControls.Add(newButton);

            id = FreewayInterfaces.Names.Commands.OffsetCommand + "EditChamfer";
            newButton = mControlContext.ControlDefinitions.CreateRibbonControlButton(id);
            newButton.Text = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.RibbonControlEditChamfer;
            mDummyControls.Add(newButton);

            // The sketch button uses the activate-object prefix, whereas fillet and chamfer use
            // the offset prefix.
            id = FreewayInterfaces.Names.Commands.ActivateObjectCommand + "EditSketch";
            newButton = mControlContext.ControlDefinitions.CreateRibbonControlButton(id);
            newButton.Text = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.RibbonControlEditSketch;
            mDummyControls.Add(newButton);
        }

        /// <summary>
        /// Gets the ribbon controls.
        /// </summary>
        /// <returns>The ribbon controls.</returns>
        internal static List<RibbonControl> GetRibbonControls()
        {
            // This returns the live static list rather than a copy, and it is empty until
            // OnCreateUI has run.
            return mDummyControls;
        }
    }
}
