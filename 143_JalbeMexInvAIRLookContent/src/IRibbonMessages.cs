using System;
using System.Windows;
using System.Windows.Media;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// UI interface: Messages to inventor
    /// </summary>
    public interface IRibbonMessages
    {
        /// <summary>
        /// Runs a command by its internal name; false when it did not run. The parameter spelling
        /// is kept since callers may use named arguments.
        /// </summary>
        bool ExecuteCommand(string strInteralCmdName);
        //
        // Summary:
        //     Executes a command refer to according internal command ID.
        //
        // Parameters:
        //   nId:
        //     Specifies the internal command id of button need to be executed.
        //
        // Returns:
        //     A Boolean value indicates the command has been successfully executed or not.
        bool ExecuteCommand(int nId);
        //
        // Summary:
        //     Executes an unmanaged message.
        //
        // Parameters:
        //   messageName:
        //     Specifies the message name.
        //
        //   strArg:
        //     Specifies the string argument.
        //
        //   intArg:
        //     Specifies the integer argument.
        int ExecuteUnmanagedMessage(string messageName, string strArg, int intArg);
        //
        // Summary:
        //     Gets the command id refer to the specified internal command name.
        //
        // Parameters:
        //   strInternalCmdName:
        //     Specifies the internal command name.
        //
        // Returns:
        //     The command id which refers to the specified internal command name.
        int GetCommandId(string strInternalCmdName);
        //
        // Summary:
        //     Gets the keyboard shortcut of the specified command.
        //
        // Parameters:
        //   strInternalCmdName:
        //     Specifies the internal command name.
        //
        //   strShortcut:
        //     Specifies the command's keyboard shortcut.
        void GetShortcut(string strInternalCmdName, ref string strShortcut, bool bLookupAccel);
        //
        // Summary:
        //     Gets the name of the next transaction that would be undone if the user selected
        //     the undo command.
        //
        // Parameters:
        //   txnName:
        //     Gets the undo target name.
        bool GetUndoTarget(ref string txnName);
        /// <summary>
        /// Same contract as GetUndoTarget, for the transaction redo would apply; false when there
        /// is none.
        /// </summary>
        bool GetRedoTarget(ref string txnName);
        
        /// <summary>
        /// Fills uri by ref; the caller's value stays if nothing is set.
        /// </summary>
        void GetToolTipUri(ref string uri);

        /// <summary>
        /// check to see LT is on or not
        /// </summary>
        /// <returns></returns>
        bool IsLT();

        /// <summary>
        /// check Assembly ribbon has primary add-in button or not
        /// </summary>
        /// <returns></returns>
        bool IsAssemblyAvailable();

        /// <summary>
        /// check Drawing ribbon has primary add-in button or not
        /// </summary>
        /// <returns></returns>
        bool IsDrawingAvailable();

        /// <summary>
        /// Application type as an integer code understood by the native side.
        /// </summary>
        int GetApplicationType();
        bool HavePrimaryAddin();

        bool MaximizeMainFrame();

        /// <summary>
        /// Size is the WPF struct, filled in place by ref.
        /// </summary>
        void GetMainFrameSize(ref Size size);

        void SetRibbonDockState(int state);

        void SetRibbonTruncated(bool isTruncated);

        bool OpenFile(string strFileName);

        bool OpenDocument(string strDocName);

        bool SwitchRibbon(string strRibbonName);

        bool IsCommandEnabled(string strInternalName);
        /// <summary>
        /// Overload that also reports whether the command is active and its visibility as an
        /// integer.
        /// </summary>
        bool IsCommandEnabled(string strInternalName, out bool bIsActive, out int isVisible);

        bool IsDropDownCommandActive(string strInternalName);

        void NotifyRibbonComboToUpdate();
        bool RibbonComboNeedsUpdate(string strInternalName);
        
        /// <summary>
        /// Arrays come back parallel: VisibleItems, ItemColors, Items and IsRealLayerArray share
        /// one index, nItemsCount long; nSelectedItem indexes into them.
        /// </summary>
        bool UpdateRibbonLayerComboUI(string strInternalName,
                    out bool bNeedsUpdate,out int nItemsCount, out bool[] VisibleItems, 
                    out Color[] ItemColors, out string[] Items, out bool[] IsRealLayerArray, out int nSelectedItem);
        /// <summary>
        /// Items and ItemAttrs are parallel; each attribute describes the entry at the same index.
        /// </summary>
        bool UpdateRibbonColorComboUI(string strInternalName, out bool bUpdated, out string[] Items, out InvColorAttribute[] ItemAttrs, out int nSelectedItem, out string strTooltip);
        /// <summary>
        /// ComboImage is a native image handle owned by the native side.
        /// </summary>
        bool UpdateRibbonComboUI(string strInternalName, out bool bNeedsUpdate, out int nItemsCount, out string[] Items, out IntPtr ComboImage, out int nSelectedItem, out string strTooltip);
        /// <summary>
        /// Items and ItemImages are parallel; bSelectionChanged reports a selection change apart
        /// from list content.
        /// </summary>
        bool UpdateRibbonLineComboUI(string strInternalName, out bool bNeedsUpdate, out bool bSelectionChanged, out string[] Items, out IntPtr[] ItemImages, out int nSelectedItem);

        /// <summary>
        /// nCount is the number of valid entries in Items; nSelectedItem indexes into that range.
        /// </summary>
        void OnRibbonComboSelection(string strInternalName, string[] Items, int nCount, int nSelectedItem);
        void OnRibbonStyleComboSelection(string strInternalName, string[] Items, int nCount, int nSelectedItem, bool bLayerCombo);
        void OnRibbonSketchLineComboSelection(string strInternalName, int nSelectedItem);
        void LayerComboVisiblityChanged(string strLayer);
        void OnCloseLayerComboList();

        void OnOpenRibbonComboList(string strInternalName, out string[] Items, out int nSelectedItem);
        void OnOpenRibbonMenuItemCheckList(string strInternalName, out string[] itemNames, out string[] itemIds, out int nSelectedItem);
        void OnRibbonComboLostKeyboardFocus(string strUID, string strItemText, out int nSelectedItem);
        void OnRibbonMenuItemCheckListSelectionChanged(string checkListId, string selectedItemName, string selectedItemId);
        void OnInitializeSketchCombos();

        bool OnProgressiveToolTipOpened(string strCmdName);
        void TerminateActiveCommand();

        void QatSizeChanged();

        /// <summary>
        /// Two lists: recent file commands, and the pinned subset written back through
        /// SetPinedMRUFiles.
        /// </summary>
        void MRUFiles(out string[] strMRUCmds, out string[] strPinedFiles);
        /// <summary>
        /// Four parallel arrays, one entry per dockable window.
        /// </summary>
        void DockableWindows(out string[] strClientId, out string[] strInternalName, out string[] strDisplayName, out string[] strToolTip);
        void SetPinedMRUFiles(string[] strPinedFiles);
        void ClearMRUFiles();
        void SetFileBrowserButtonSize(bool large);
        /// <summary>
        /// newDocuments is parallel to strOpenWindows.
        /// </summary>
        void OpenWindows(out string[] strOpenWindows, out bool[] newDocuments);
        void GetProductNameWithEdition(out string productNameWithEdition);
        /// <summary>
        /// All values are read from the native side as strings, including the install date.
        /// </summary>
        void GetProductProfile(out string productHKCUPath, out string productHKLMPath, out string productNameVersion,
                               out string productMsiGUID, out string productPath, out string locale,
                               out string serialNumber, out string userDataFilePath, out string SubAwareClientInfo,
                               out string InstallDate, out string productLine);
        void GetProductReleaseYear(out string productReleaseYear);
        void LaunchSubAware(short resReqId, string CourseId, string ModuleId);
        void GetWrappedCommandName(string wrapperCmdName, ref string wrappedCmdName);
        bool IsDebugTypeEnabled(int debugType);
        void RibbonSizeChanged(int pos, Size previousSize, Size newSize);
        void AppearanceChanged(int appearance);
        void RequestDockRibbon(int pos);

        /// <summary>
        /// Returns a native preview handle of cx by cy pixels; release each one through
        /// ReleaseFilePreview.
        /// </summary>
        IntPtr GetFilePreview(int cx, int cy, string strFileName);
        /// <summary>
        /// Same ownership as GetFilePreview, for an open document; release through
        /// ReleaseFilePreview.
        /// </summary>
        IntPtr GetDocPreview(int cx, int cy, string strDocName);
        void ReleaseFilePreview(IntPtr hPreview);

        bool DoesWindowsExplorerShowExtension();
        bool AllowCommandPropertyDialog();
        IntPtr GetModalDialogParent();

        IntPtr GetMainFrameHwnd();
        IntPtr GetApplicationIcon(bool bSmall);

        bool CommandDiagnostics(string internalCmd);

        void GetInventorVersion(ref string strInvVersion);

        /// <summary>
        /// Four parallel arrays per macro; images use InvIntPtr, small and large separately.
        /// </summary>
        void AvailableMacros(out string[] VisibleNames, out string[] IDs, out InvIntPtr[] ItemImages, out InvIntPtr[] ItemLargeImages);

        /// <summary>
        /// ItemImages is one handle for all entries; Index gives each entry's position within it.
        /// </summary>
        void AvailableiFeatures(out string[] VisibleNames, out string[] IDs, out IntPtr ItemImages, out int[] Index);

        bool LoadCommandItem(string internalName);
        IntPtr GetCommandIcon(string internalName, bool bLarge);

        void DefaultFontSettings(out string strFontName, out int nFontSize);

        void ApplicationOptionsOutputDirectory(out string strDirectory);

        bool GetConstructionEnvironmentEnabledFlag();
        void UpdateStatusbarToolbarExpectedSize(Size size);

        void ShowHelpByIndex(string strHelpIndex);
        void NotifyAddInHelp(string cmdInternalName);

        bool IsCommandBuildIn(string cmdInternalName);
        bool IsNTx(int os);
        bool IsDevelopment();
        bool IsAddInCmdHelpInMain(string cmdInternalName);

        void ReloadIBLEnvironments();

        /// <summary>
        /// Telemetry recorders that only report usage and return nothing.
        /// </summary>
        void RecordCIP_ActivateRibbonTab(string tabTitle);

        void RecordCIP_AppMenuCommandClick(int itemIndex, string commandName);

        void RecordCIP_RibbonButtonClick(string tabName, string panelName, string internalCmd);

        void RecordCIP_SecondLevelToolTipAccess(string internalCmd);

        void RecordCIP_HelpAccess(string internalCmd);

        void RecordCIP_RibbonAppearance(int ribbonAppearance);

        void RecordCIP_RibbonTruncated(bool bRibbonTruncated);

        void RecordCIP_RibbonOrientation(int position);

        void RecordCIP_TogglePanelVisibility(string panelName, bool hidePanel);

        void RecordCIP_AddButtonToQAT(string internalName, string panelName, string tabName);

        void RecordCIP_QATButtonClick(int itemIndex, string internalName);

        bool ShouldDisplayAddInItem(string strInternalName);

        /// <summary>
        /// Names, data pointers and lengths are parallel; each pointer has the byte length at the
        /// same index.
        /// </summary>
        void GetOEMRibbons(out string[] oemRibbonNames, out IntPtr[] oemRibbonXamlDataPtrs, out int[] oemRibbonXamlDataLengths);
        /// <summary>
        /// hWndParent is the window owning any dialog shown.
        /// </summary>
        void CustomizationSetDirty(IntPtr hWndParent, bool bIsDirty);
        void SetDebugToolTips(bool enabled);
    }
}
