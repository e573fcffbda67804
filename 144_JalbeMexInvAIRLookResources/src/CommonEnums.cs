/*
 * Declares shared enums, a delegate and the command-handler interface through which ribbon UI code
 * queries and notifies the host application. The interface ties most of the file together: IsNTx
 * takes an OSVersion and IsDebugTypeEnabled takes a DebugVisibilityType. GetApplicationType
 * returns a plain int rather than ApplicationType, so any mapping between the two is the caller's
 * job. Many members hand results back through ref or out parameters, so callers pass in starting
 * values that the implementation may overwrite.
 */
using System;
using System.Windows;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Has no access modifier, so it is internal to this assembly even though the enums around it
    /// are public.
    /// </summary>
    enum ApplicationType
    {
        /// <summary>
        /// The explicit -1 keeps the unknown kind outside the zero-based range, so
        /// eAppTypeApprentice is 0, eAppTypeServer 1, and so on.
        /// </summary>
        eAppTypeUnknown = -1,
        eAppTypeApprentice,
        eAppTypeServer,
        eAppTypeInventor,
        eAppTypeInventorLT,
        eAppTypeInventorOEM,
        eAppTypeInventorView,
        eAppTypeUnitTest,
        /// <summary>
        /// Its value, 7, equals the number of members from eAppTypeApprentice through
        /// eAppTypeUnitTest, so it can bound a loop or size an array over them.
        /// </summary>
        eAppTypeLast
    }

    /// <summary>
    /// Passed to IsDebugTypeEnabled; values run from Normal at 0 to Profile at 3.
    /// </summary>
    public enum DebugVisibilityType
    {
        Normal,
        ExtraTools,
        DebugTools,
        Profile,
    }

    /// <summary>
    /// Callback contract from ribbon controls back to the host; UpdateUIUtil reaches it through
    /// InvFlowRibbonUtil.MessageDispatcher.
    /// </summary>
    public interface InvInternalCmdHandler
    {
        bool ExecuteCommand(string internalCmd);
        bool ExecuteCommand(int nId);
        int ExecuteUnmanagedMessage(string messageName, string strArg, int intArg);
        /// <summary>
        /// UpdateUIUtil reads isVisible as a code: -1 leaves visibility alone, 1 shows the item,
        /// and any other value hides it.
        /// </summary>
        bool IsCommandEnabled(string strInternalName, out bool bIsActive, out int isVisible);
        bool RibbonComboNeedsUpdate(String strInternalName);
        bool IsDropDownCommandActive(string strInternalName);
        bool InvToggleIsChecked(string internalCmd, ref bool isChecked);
        void GetCommandId(string internalCmd, ref int commandId);
        void GetShortcut(string internalCmd, ref string shortcut, bool bLookupAccel);
        bool GetRedoTarget(ref string txnName);
        bool GetUndoTarget(ref string txnName);
        void GetToolTipUri(ref string uri);
        bool IsLT();
        bool IsAssemblyAvailable();
        bool IsDrawingAvailable();
        int GetApplicationType();
        bool GetConstructionEnvironmentEnabledFlag();
        bool HavePrimaryAddin();
        bool MaximizeMainFrame();
        void GetMainFrameSize(ref Size size);
        void SetRibbonDockState(int state);
        void SetRibbonTruncated(bool isTruncated);
        void SetRibbonAppearance(int ribbonAppearance);
        /// <summary>
        /// Receives both the item array and a separate count, plus the index of the selected entry.
        /// </summary>
        void RibbonComboSelectionChanged(string strUID, string[] Items, int nCount, int nSelectedItem, RibbonItem ComboItem);
        void RibbonMenuItemCheckListSelectionChanged(string checkListId, string itemSelectedName, string itemSelectedId);
        void LayerComboVisiblityChanged(string strLayer);
        void OnCloseLayerComboList();
        /// <summary>
        /// The ref parameters let the implementation fill the list and choose the selected index
        /// just before the combo opens.
        /// </summary>
        void OnOpenRibbonComboList(string strUID, ref string[] Items, ref int nSelectedItem);
        void OnOpenRibbonMenuItemCheckList(string strUID, ref string[] itemNames, ref string[] itemIds, ref int nSelectedItem);
        void OnRibbonComboLostKeyboardFocus(string strUID, string strItemText, ref int nSelectedItem);
        void InitializeSketchCombos();
        void InitializeRibbonCombo(InvFlowRibbonComboBox combo);
        void GetWrappedCommandName(string wrapperCmdName, ref string wrappedCmdName);
        bool IsDebugTypeEnabled(DebugVisibilityType debugType);
        void RibbonSizeChanged(Size previousSize, Size newSize);
        bool AllowCommandPropertyDialog();
        bool CommandDiagnostics(string internalCmd);
        bool OnCustomizeUserCommands();
        /// <summary>
        /// The two arrays come back as parallel outputs, one flag per document name.
        /// </summary>
        void OnOpenWindows(ref string[] Docs, ref bool[] newFlags);
        void OnOpenDocument(string strDoc);
        void OnOpenRibbonGallery(InvFlowRibbonGallery gallery);
        bool OnProgressiveToolTipOpened(string cmdName);
        void ShowHelpByIndex(string strHelpIndex);
        void NotifyAddInHelp(string cmdInternalName);
        bool IsAddInCmdHelpInMain(string cmdInternalName);
        bool IsCommandBuildIn(string cmdInternalName);
        bool IsNTx(OSVersion os);
        bool IsDevelopment();
        /// <summary>
        /// Returns four parallel arrays, one entry per dockable window.
        /// </summary>
        void GetDockableWindowsInfo(ref string[] clientId, ref string[] internalName, ref string[] displayName, ref string[] toolTip);
        bool RibbonListButtonDropDownOpened(RibbonListButton listButton);
        bool RibbonListButtonDropDownClosed(RibbonListButton listButton);
        void ActivateRibbonTab(string tabTitle);
        void RibbonButtonClick(string internalCmd);
        void SecondLevelToolTipAccess(string internalCmd);
        void HelpAccess(string internalCmd);
        bool AppearanceChanged(int appearance);
        bool RecordCIP_RibbonAppearance(int ribbonAppearance);
        bool RecordCIP_RibbonTruncated(bool bRibbonTruncated);
        void TogglePanelVisibility(string panelName, bool hidePanel);
        bool UpdateRibbonToolTipForCustomizeItem(RibbonItem item);
        bool IsRibbonToolTipForCustomizeItemCached(string cmdInternalName);
    }

    /// <summary>
    /// Members take sequential values from 0, so inserting one in the middle renumbers everything
    /// after it.
    /// </summary>
    public enum OSVersion
    {
        NTx,
        NT4,
        NT5,
        NT50,
        NT51,
        NT52,
        NTXP,   //NT 5.1
        NT6,
        NT60,   //Vista NT 6.0
        NT6x64, //Vista x64
        NT7,
        NT70,   //Win7
        NT7x64, //Win7 x64
        Win9x,
        Win95,
        Win98
    };

    public enum RibbonDockPosition
    {
        Top,
        Left,
        Right,
        Bottom,
        Floating
    };

    public enum RibbonDockState
    {
        Overlayed,
        Docked,
        Floated
    };

    /// <summary>
    /// Follows the usual sender plus event-argument shape for .NET event handlers.
    /// </summary>
    public delegate void RibbonPersistEventHandler(object sender, RibbonPersistEventArgs e);

    public enum SearchResultSource
    {
        Menu,
        Ribbon
    };
}
