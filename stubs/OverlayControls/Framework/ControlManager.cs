// Stand-in for the framework: the application's control manager, which keeps the control contexts
// (the ribbon controls of each context) of the controls part, the ribbon, the help buttons, the
// application menu and the quick access toolbar.
using System.Runtime.CompilerServices;
using Autodesk.Catalyst.Components.Controls.Objects;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ControlManager
    {
        private static readonly ConditionalWeakTable<Application, ControlManager> sManagers = new ConditionalWeakTable<Application, ControlManager>();
        private readonly ControlContexts mControlContexts = new ControlContexts();
        private readonly RibbonControls mHelpButtons = new RibbonControls();
        private Ribbon mRibbon;
        private ApplicationMenu mApplicationMenu;
        private QuickAccessToolBar mQuickAccessToolBar;
        private Application mApplication;

        public ControlContexts ControlContexts
        {
            get { return mControlContexts; }
        }

        /// <summary>The ribbon of the application's main window.</summary>
        public Ribbon Ribbon
        {
            get { return mRibbon ?? (mRibbon = new Ribbon(mApplication)); }
        }

        /// <summary>The entries of the help drop-down.</summary>
        public RibbonControls HelpButtons
        {
            get { return mHelpButtons; }
        }

        /// <summary>The application menu, with the standard items and the host's recently used documents.</summary>
        public ApplicationMenu ApplicationMenu
        {
            get
            {
                if (mApplicationMenu == null)
                {
                    mApplicationMenu = FrameworkControls.ControlDefinitions.CreateApplicationMenu("ApplicationMenu");
                    mApplicationMenu.MostRecentlyUsed = new MostRecentlyUsed();
                }
                return mApplicationMenu;
            }
        }

        public QuickAccessToolBar QuickAccessToolBar
        {
            get { return mQuickAccessToolBar ?? (mQuickAccessToolBar = FrameworkControls.ControlDefinitions.CreateQuickAccessToolBar("QuickAccessToolBar")); }
        }

        /// <summary>The control context of the framework's own controls.</summary>
        private ControlContext FrameworkControls
        {
            get { return mControlContexts.Contains("Catalyst") ? mControlContexts["Catalyst"] : mControlContexts.Create("Catalyst"); }
        }

        /// <summary>The button the command is the handler of, in any control context, or null.</summary>
        public RibbonControl LookUpRibbonControlByCommand(Command command)
        {
            foreach (ControlContext context in mControlContexts)
            {
                foreach (RibbonControl control in context.ControlDefinitions.RibbonControls)
                {
                    RibbonControlButton button = control as RibbonControlButton;
                    if (button != null && button.Handler != null && ReferenceEquals(button.Handler, command))
                        return control;
                }
            }
            return null;
        }

        /// <summary>The control manager of the application (one an application).</summary>
        public static ControlManager Of(Application application)
        {
            return sManagers.GetValue(application, a =>
            {
                // The host's user interface behind the application's menus, unless a host gave its own
                if (a.MDIParent.ControlSupport == null)
                    a.MDIParent.ControlSupport = new MainWindowMenu(a);
                return new ControlManager { mApplication = a };
            });
        }
        /// <summary>The control with the identifier, in any control context, or null.</summary>
        public RibbonControl LookUpRibbonControlById(string uniqueIdentifier)
        {
            foreach (ControlContext context in mControlContexts)
            {
                foreach (RibbonControl control in context.ControlDefinitions.RibbonControls)
                {
                    if (control.UniqueIdentifier == uniqueIdentifier)
                        return control;
                }
            }
            return null;
        }
    }
}
