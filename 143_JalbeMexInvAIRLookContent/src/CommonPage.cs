using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

using JalbeMex.InvAIRLookResources;
using JalbeMex.InvRibbonUIResources;
using JalbeMex.InvAIRLookContent.AppMenu;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// The host's ribbon page: it holds the ribbons of every environment in a MultipleRibbonsPanel,
    /// joins the ribbon framework to the host's message handler, and takes the host's calls for the
    /// ribbons' content, look and placement. One page exists at a time.
    /// </summary>
    public abstract class CommonPage : Page, IInventorRibbon
    {
        private static IRibbonMessages sRibbonMessageHandler;
        private static CommonPage sInstance;
        private static ToolTipHelpHandler sToolTipHelpHandler;
        private Dictionary<string, InvFlowRibbonControl> mRibbonDictionary = new Dictionary<string, InvFlowRibbonControl>();
        private bool mRibbonTruncated;

        /// <summary>
        /// Ribbon framework services are set up before the derived page builds its content: the
        /// command handlers, the resource lookups, the tooltip handler, the icon theme and the
        /// appearance.
        /// </summary>
        protected CommonPage(IRibbonMessages ribbonMessages, int iIconColorTheme, int iRibbonAppearance)
        {
            sRibbonMessageHandler = ribbonMessages;
            sInstance = this;

            InvFlowRibbonUtil.MessageDispatcher = new BridgeCommandHandler();
            ComponentManager.CommandHandler = new GlobalCommandHandler();
            ResourceModules.OverrideFlowResources();
            if (sToolTipHelpHandler == null)
                sToolTipHelpHandler = new ToolTipHelpHandler();

            // The theme is only recorded here: the icons are loaded with the ribbons, so there is
            // nothing to reload yet.
            InvFlowRibbonControl.UseColorIcons(iIconColorTheme != 0);
            SetRibbonAppearance(iRibbonAppearance);
        }

        #region Statics
        public static IRibbonMessages RibbonMessageHandler
        {
            get { return sRibbonMessageHandler; }
        }

        public static CommonPage Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// The document tab bar, set when the host creates it.
        /// </summary>
        public static DocTabBar DocTab { get; set; }

        /// <summary>
        /// While set, idle updates leave the ribbon as it is.
        /// </summary>
        public static bool StopUpdatingRibbonUI { get; set; }

        /// <summary>
        /// Raised after the icon theme changed, so cached icons are reloaded.
        /// </summary>
        public static event delegate_SysIconColorChanged SysIconColorChanged;

        public static ToolTipHelpHandler GetToolTipHelpHandler()
        {
            return sToolTipHelpHandler;
        }
        #endregion

        #region Derived page
        /// <summary>
        /// The panel that holds the ribbons.
        /// </summary>
        protected abstract MultipleRibbonsPanel GetRibbonPanel();

        /// <summary>
        /// The OEM ribbons the host supplies as XAML data; none by default.
        /// </summary>
        protected virtual String[] GetOEMRibbonNames() { return new String[0]; }
        protected virtual IntPtr[] GetOEMRibbonXamlDataPtrs() { return new IntPtr[0]; }
        protected virtual int[] GetOEMRibbonXamlDataLengths() { return new int[0]; }
        #endregion

        #region Ribbons
        /// <summary>
        /// Every ribbon of the page, by id.
        /// </summary>
        public Dictionary<string, InvFlowRibbonControl> RibbonDictionary
        {
            get { return mRibbonDictionary; }
        }

        /// <summary>
        /// The ribbon shown now; before any is shown, the first one.
        /// </summary>
        public InvFlowRibbonControl ActiveRibbon
        {
            get { return (FlowRibbonControl.CurrentRibbon() as InvFlowRibbonControl) ?? mRibbonDictionary.Values.FirstOrDefault(); }
        }

        public string RibbonName
        {
            get { return ActiveRibbon == null ? null : ActiveRibbon.Id; }
        }

        public InvFlowRibbonControl GetRibbon(string strRibbonName)
        {
            InvFlowRibbonControl ribbon = null;
            if (strRibbonName != null)
                mRibbonDictionary.TryGetValue(strRibbonName, out ribbon);
            return ribbon;
        }

        /// <summary>
        /// Loads each ribbon of the panel from its resource file, the ribbon id followed by
        /// "RibbonContent.xaml", applies the user's customization string to it and its quick access
        /// toolbar, and sets up the application menu.
        /// </summary>
        public void InitializeRibbonContent(string customString)
        {
            LoadRibbons(customString);
            AppFileBrowser.Initialize();
            // The quick access toolbar shown is the active ribbon's.
            if (RibbonName != null)
                QATUtil.UpdateQatSource(RibbonName, customString);
            UpdateUIHelper.Instance.UpdateUiForTheWholeRibbon(null, false);
        }

        /// <summary>
        /// Reloads every ribbon without the user's customization; bResetQat also puts back the
        /// default quick access toolbars, and bUpdateUI asks the host for the command states at once.
        /// </summary>
        public void RestoreRibbonInterface(bool bResetQat, bool bUpdateUI)
        {
            LoadRibbons(null);
            if (bResetQat)
                QATUtil.ResetQatContents();
            if (bUpdateUI)
                UpdateUIHelper.Instance.UpdateUiForTheWholeRibbon(null, false);
        }

        private void LoadRibbons(string customString)
        {
            MultipleRibbonsPanel panel = GetRibbonPanel();
            String[] oemRibbonNames = GetOEMRibbonNames() ?? new String[0];
            IntPtr[] oemRibbonXamlDataPtrs = GetOEMRibbonXamlDataPtrs() ?? new IntPtr[0];
            int[] oemRibbonXamlDataLengths = GetOEMRibbonXamlDataLengths() ?? new int[0];

            mRibbonDictionary.Clear();
            foreach (InvFlowRibbonControl ribbon in panel.Children.OfType<InvFlowRibbonControl>())
            {
                mRibbonDictionary[ribbon.Id] = ribbon;
                InvResourceUtilities.LoadRibbon(ribbon.Id + "RibbonContent.xaml", ribbon, customString,
                    oemRibbonNames, oemRibbonXamlDataPtrs, oemRibbonXamlDataLengths);
            }
        }
        #endregion

        #region Host calls
        /// <summary>
        /// The dock values are passed on as the host gives them; the undocked position is where the
        /// floating ribbon goes.
        /// </summary>
        public void InitUIPreferences(bool bRibbonTruncated, int iUndockedX, int iUndockedY, int dockState, int dockPos)
        {
            SetRibbonTruncated(bRibbonTruncated);
            UndockedPosition = new Point(iUndockedX, iUndockedY);
            CommonRibbonUtils.SetRibbonOrientation(dockPos, dockState, ActiveRibbon);
        }

        public Point UndockedPosition { get; private set; }

        public void SetHelpFile(string helpFile)
        {
            ToolTipHelpHandler.SetHelpFile(helpFile);
        }

        /// <summary>
        /// Theme 0 shows the white icons, any other the colour icons; cached icons are reloaded.
        /// </summary>
        public void SetColorTheme(int theme)
        {
            InvFlowRibbonControl.UseColorIcons(theme != 0);
            delegate_SysIconColorChanged handler = SysIconColorChanged;
            if (handler != null)
                handler();
        }

        public void SetRibbonAppearance(int ribbonAppearance)
        {
            FlowRibbonControl.SetRibbonAppearance((RibbonAppearance)ribbonAppearance);
        }

        public void SetRibbonTruncated(bool bRibbonTruncated)
        {
            mRibbonTruncated = bRibbonTruncated;
        }

        public bool IsRibbonTruncated
        {
            get { return mRibbonTruncated; }
        }

        public void SetVisible(bool bVisible)
        {
            Visibility = bVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Every ribbon keeps its state while the clean screen is on.
        /// </summary>
        public void OnCleanScreen(bool bEnableCleanScreenMode)
        {
            foreach (InvFlowRibbonControl ribbon in mRibbonDictionary.Values)
            {
                if (bEnableCleanScreenMode)
                    ribbon.EnterCleanScreen();
                else
                    ribbon.LeaveCleanScreen();
            }
        }

        /// <summary>
        /// The page takes the width of the host window.
        /// </summary>
        public void HostWindowResized(Size size)
        {
            Width = size.Width;
        }

        /// <summary>
        /// The ribbon sits inside the host window, so moving the window needs nothing from it.
        /// </summary>
        public void HostWindowMoved()
        {
        }

        public int DockPosition
        {
            get { return (int)InvFlowRibbonControl.GetRibbonDockPosition(); }
            set { CommonRibbonUtils.SetRibbonOrientation(value, (int)InvFlowRibbonControl.GetRibbonDockState(), ActiveRibbon); }
        }

        /// <summary>
        /// Icon size 0 gives the standard document icons, any other the large ones; the order is the
        /// grouping of the document lists.
        /// </summary>
        public void LoadFileBrowserOptions(int appMenuDocIconSize, int appMenuDocListOrder)
        {
            ComponentManager.ApplicationMenu.DocumentItemImageSize = appMenuDocIconSize == 0 ? RibbonImageSize.Standard : RibbonImageSize.Large;
            ComponentManager.ApplicationMenu.DocumentGroupByItems = (DocumentGroupByItems)appMenuDocListOrder;
        }
        #endregion

        #region IInventorRibbon Members
        public double GetRibbonWidth()
        {
            return ActualWidth;
        }

        public double GetRibbonHeight()
        {
            return ActualHeight;
        }

        public void ResizeRibbon(int width, int height, int dockState)
        {
            Width = width;
            Height = height;
            if (ActiveRibbon != null)
                CommonRibbonUtils.ResizeRibbon(ActiveRibbon, width, height, dockState);
        }

        public void OnIdleCmdUpdateUi()
        {
            UpdateUIHelper.Instance.OnIdleCmdUpdateUi();
        }
        #endregion
    }
}
