namespace Autodesk.Catalyst.Freeway.UI.Controls.StatusBar.Plugin
{
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    /// <summary>
    /// Builds the status bar breadcrumbs and icon tray once the application has activated the
    /// plug-in.
    /// </summary>
    public class PlugIn : IPlugIn
    {
        /// <summary>
        /// The current application instance.
        /// </summary>
        private static Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;

        private Breadcrumbs mBreadcrumbs = null;

        private StatusBarIconTray mIconTray = null;

        private RibbonItemCommandHandler mRibbonItemCommandHandler = null;

        /// <summary>
        /// Initializes a new instance of the PlugIn class.
        /// </summary>
        public PlugIn()
        {
        }

        public static Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return PlugIn.mApplication; }
        }

        /// <summary>
        /// Unique identifier of this instance.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            get { return "StatusBarPlugIn"; }
        }

        /// <summary>
        /// Flags that describe the IPlugIn's usage.
        /// </summary>
        /// <remarks>
        /// <para>IPlugIn's with a flag of PlugInFlags.StartTime will receive the IPlugIn.OnActivate
        /// method call when the application is being intialized.  By default IPlugIn's are loaded
        /// after the application has been loaded.</para>
        /// <para>Framework IPlugIn's (such as the owner window IPlugIn) will normally return
        /// PlugInFlags.Framework.  IPlugIn's in this category are loaded and initiated before any
        /// other IPlugIn's.</para>
        /// </remarks>
        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.Default; }
        }

        /// <summary>
        /// Activate this IPlugIn.
        /// </summary>
        /// <param name="application">The current application instance.</param>
        void IPlugIn.OnActivate(IApplication application)
        {
            PlugIn.mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;

            // OnCreateUI uses this handler, so activation must come first; if it has not, both
            // controls receive a null handler.
            this.mRibbonItemCommandHandler = new RibbonItemCommandHandler(PlugIn.mApplication);
        }

        /// <summary>
        /// Deactivate this IPlugIn.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
        }

        /// <summary>
        /// Allow the IPlugIn to create any user actions it may require.
        /// </summary>
        void IPlugIn.OnCreateCommands()
        {
        }

        /// <summary>
        /// Allow the IPlugIn to destroy the user actions it may have created.
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        /// Allow the IPlugIn to create its UI elements such as menu items, toolbars, and
        /// status bars.
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
            // The tray constructor registers itself with the application, so it must run after
            // activation has set Application.
            this.mBreadcrumbs = new Breadcrumbs(Application, this.mRibbonItemCommandHandler);
            this.mIconTray = new StatusBarIconTray(Application, this.mRibbonItemCommandHandler);
        }

        /// <summary>
        /// Allow the IPlugIn to destroy its UI elements such as menu items, toolbars, and
        /// status bars.
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
        }

        /// <summary>
        /// Gets the registered creatable types (optional).
        /// </summary>
        /// <returns>An array of RegisteredTypeFactories or null.</returns>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories { get { return null; } }

        /// <summary>
        /// Allow the IPlugIn to create user interface items in the property manager UI.
        /// </summary>
        /// <param name="propUI">The user interface instance.</param>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// Returns a structure that describes settings exposed by the plugin with labels.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings { get { return null; } }
    }
}
