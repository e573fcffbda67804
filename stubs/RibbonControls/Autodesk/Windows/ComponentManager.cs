// Stand-in for the ribbon library: the component manager: the shared ribbon services, the application menu, the quick
// access toolbar and the info center. The controls are kept in object fields, so the manager itself loads
// where WPF is absent.
using System;
using System.Windows.Input;
using System.Windows.Interop;
using Autodesk.Internal.InfoCenter;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        static object s_ribbon;
        static object s_infoCenterToolBarHost;

        static ComponentManager()
        {
            ApplicationMenu = new ApplicationMenu();
            QuickAccessToolBar = new QuickAccessToolBarSource();
            Settings = new ComponentSettings();
            ToolTipSettings = new ToolTipSettings();
            HelpButton = new RibbonMenuButton();
        }

        public static ICookieGenerator CookieGenerator { get; set; }
        public static IComponentHostService HostService { get; set; }
        public static ICommand CommandHandler { get; set; }
        public static ApplicationMenu ApplicationMenu { get; private set; }
        public static QuickAccessToolBarSource QuickAccessToolBar { get; private set; }
        public static ComponentSettings Settings { get; private set; }
        public static ToolTipSettings ToolTipSettings { get; private set; }
        public static RibbonMenuButton HelpButton { get; private set; }
        public static PaletteMgr InfoCenterPaletteManager { get; set; }
        public static InfoToolbar InfoCenterToolBar { get; set; }
        public static IntPtr ApplicationWindow { get; set; }
        public static bool CanActivateRibbonPopupsOnClick { get; set; }
        public static bool IsStandardButtonBorderVisible { get; set; }
        public static bool IsTransparencyEnabled { get; set; }

        /// <summary>
        /// Whether the key tips are shown (while the user navigates the ribbon by keyboard).
        /// </summary>
        public static bool AreKeyTipsVisible { get; set; }

        /// <summary>
        /// The theme the ribbon controls are drawn with.
        /// </summary>
        public static Theme CurrentTheme { get; set; } = Themes.Dark;

        /// <summary>
        /// The number of standard items of the info center toolbar.
        /// </summary>
        const int InfoCenterItemCount = 13;

        /// <summary>
        /// Creates the info center in the parent window: its toolbar with the standard items, and its
        /// palette manager; the connector tells it about the product.
        /// </summary>
        public static void CreateInfoCenter(IntPtr parent, ICommunicationCenterConnector connector, bool flag)
        {
            s_infoCenterConnector = connector;
            CreateInfoCenterToolBar();
        }

        /// <summary>
        /// Creates an info center that offers help only (no connector to the product's services).
        /// </summary>
        public static void CreateHelpOnlyInfoCenter(IntPtr parent)
        {
            s_infoCenterConnector = null;
            CreateInfoCenterToolBar();
        }

        static ICommunicationCenterConnector s_infoCenterConnector;

        static void CreateInfoCenterToolBar()
        {
            InfoCenterToolBar = new InfoToolbar();
            for (int i = 0; i < InfoCenterItemCount; i++)
                InfoCenterToolBar.Source.Items.Add(new RibbonButton { Id = "InfoCenterItem" + i });
            InfoCenterPaletteManager = new PaletteMgr { Initialized = true };
        }

        public static QuickAccessToolBarLocation QuickAccessToolBarLocation
        {
            get { return Settings.QuickAccessToolBarLocation; }
            set { Settings.QuickAccessToolBarLocation = value; }
        }

        /// <summary>
        /// The ribbon shown in the application window.
        /// </summary>
        public static RibbonControl Ribbon
        {
            get { return (RibbonControl)s_ribbon; }
            set { s_ribbon = value; }
        }

        /// <summary>
        /// The window that hosts the info center toolbar.
        /// </summary>
        public static HwndSource InfoCenterToolBarHost
        {
            get { return (HwndSource)s_infoCenterToolBarHost; }
            set { s_infoCenterToolBarHost = value; }
        }

        public static event EventHandler ToolTipOpened;
        public static event EventHandler ToolTipClosed;
    }
}
