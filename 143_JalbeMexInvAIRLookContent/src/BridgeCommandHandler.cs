/*
 * Passes ribbon UI events and queries on to one shared IRibbonMessages handler, so most
 * BridgeCommandHandler members are one-line calls to it. A few members do their own work: they
 * route combo selections by combo type, rebuild the iFeature gallery from native icon data, and
 * read the active ribbon to report size changes and button clicks. The rest of the file holds
 * small WPF helpers. One is a separator marker type with a style selector that picks resource
 * styles for filter entries. The others are an observable filter collection, a converter that
 * turns a bool dirty flag into an asterisk, and a tab collection searched by ribbon id and tab id.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;
using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Util;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Holds no instance state; the only field is the static selector id, and each member reaches
    /// the handler through the property below.
    /// </summary>
    public class BridgeCommandHandler : InvInternalCmdHandler
    {
        /// <summary>
        /// Reads ContentUtil.RibbonMessageHandler again on every access, so a replaced handler is
        /// used from the next call on; if the handler is null when a forwarding member runs, the
        /// call throws NullReferenceException.
        /// </summary>
        protected IRibbonMessages RibbonMessageHandler
        {
            get { return JalbeMex.InvAIRLookContent.ContentUtil.RibbonMessageHandler; }
        }

        /// <summary>
        /// Returns false without asking the handler.
        /// </summary>
        public bool OnCustomizeUserCommands()
        {
            return false;
        }

        public void SetRibbonDockState(int state)
        {
            RibbonMessageHandler.SetRibbonDockState(state);
        }

        /// <summary>
        /// The int is cast directly to RibbonAppearance, so a value with no matching enum member
        /// still passes through. It is applied by the static FlowRibbonControl call, not by the
        /// message handler.
        /// </summary>
        public void SetRibbonAppearance(int ribbonAppearance)
        {
            Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.SetRibbonAppearance((RibbonAppearance)ribbonAppearance);
        }

        public void SetRibbonTruncated(bool isTruncated)
        {
            RibbonMessageHandler.SetRibbonTruncated(isTruncated);
        }

        /// <summary>
        /// The dock value sent is the active ribbon's current Dock, cast to int; the cast of
        /// ActiveRibbon to RibbonControl throws InvalidCastException if the active ribbon is some
        /// other type.
        /// </summary>
        public void RibbonSizeChanged(Size previousSize, Size newSize)
        {
            RibbonControl ribbon = (RibbonControl)CommonPage.Instance.ActiveRibbon;
            RibbonMessageHandler.RibbonSizeChanged((int)ribbon.Dock, previousSize, newSize);
        }

        public bool AllowCommandPropertyDialog()
        {
            return RibbonMessageHandler.AllowCommandPropertyDialog();
        }

        public bool CommandDiagnostics(string internalCmd)
        {
            return RibbonMessageHandler.CommandDiagnostics(internalCmd);
        }

        /// <summary>
        /// Chooses the handler call by the combo's runtime type. Sketch-line combos send only the
        /// uid and selected index. Layer and colour combos both go to style selection and differ
        /// only in the flag. Any other combo gets the generic selection call with the full item
        /// list.
        /// </summary>
        public virtual void RibbonComboSelectionChanged(string strUID, String[] Items,
                                    int nCount, int nSelectedItem, RibbonItem ComboItem)
        {
            if (ComboItem is InvFlowRibbonSketchLineCombo)
            {
                RibbonMessageHandler.OnRibbonSketchLineComboSelection(strUID, nSelectedItem);
            }
            else if (ComboItem is InvFlowRibbonLayerCombo)
            {
                // Layer combos pass true for the flag.
                bool onlyText = true;
                RibbonMessageHandler.OnRibbonStyleComboSelection(strUID, Items, nCount,
                                        nSelectedItem, onlyText);
            }
            else if (ComboItem is InvFlowRibbonColorCombo)
            {
                // Colour combos pass false for the same flag.
                bool onlyImage = false;
                RibbonMessageHandler.OnRibbonStyleComboSelection(strUID, Items, nCount,
                                        nSelectedItem, onlyImage);
            }
            else
            {
                RibbonMessageHandler.OnRibbonComboSelection(strUID, Items, nCount, nSelectedItem);
            }
        }

        public virtual void RibbonMenuItemCheckListSelectionChanged(string checkListId, string selectedItemName, string selectedItemId)
        {
            RibbonMessageHandler.OnRibbonMenuItemCheckListSelectionChanged(checkListId, selectedItemName, selectedItemId);
        }

        public virtual void LayerComboVisiblityChanged(string strLayer)
        {
            RibbonMessageHandler.LayerComboVisiblityChanged(strLayer);
        }

        public virtual void OnCloseLayerComboList()
        {
            RibbonMessageHandler.OnCloseLayerComboList();
        }

        /// <summary>
        /// The ref arrays and index are filled from the handler's out values, so anything the
        /// caller passed in is overwritten and never read.
        /// </summary>
        public void OnOpenRibbonComboList(string strUID, ref string[] Items,
                                          ref int nSelectedItem)
        {
            RibbonMessageHandler.OnOpenRibbonComboList(strUID, out Items, out nSelectedItem);
        }

        public void OnOpenRibbonMenuItemCheckList(string strUID, ref string[] itemNames, ref string[] itemIds, ref int nSelectedItem)
        {
            RibbonMessageHandler.OnOpenRibbonMenuItemCheckList(strUID, out itemNames, out itemIds, out nSelectedItem);
        }

        public void OnRibbonComboLostKeyboardFocus(string strUID, string strItemText, ref int nSelectedItem)
        {
            RibbonMessageHandler.OnRibbonComboLostKeyboardFocus(strUID, strItemText, out nSelectedItem);
        }

        /// <summary>
        /// Refreshes the command state of the drop-down's items through FindAndUpdateCmd (with
        /// false) before they are shown, then reports true.
        /// </summary>
        public virtual bool RibbonListButtonDropDownOpened(RibbonListButton listButton)
        {
            UpdateUIHelper.Instance.FindAndUpdateCmd(listButton.Items, false);
            return true;
        }

        public virtual bool RibbonListButtonDropDownClosed(RibbonListButton listButton)
        {
            return true;
        }

        public virtual void InitializeSketchCombos()
        {
            RibbonMessageHandler.OnInitializeSketchCombos();
        }

        /// <summary>
        /// Empty; derived classes may override it.
        /// </summary>
        public virtual void InitializeRibbonCombo(JalbeMex.InvAIRLookResources.InvFlowRibbonComboBox combo)
        {
        }

        public virtual bool OnProgressiveToolTipOpened(string cmdName)
        {
            return RibbonMessageHandler.OnProgressiveToolTipOpened(cmdName);
        }

        /// <summary>
        /// Only iFeature galleries are filled; any other gallery is left unchanged.
        /// </summary>
        public virtual void OnOpenRibbonGallery(InvFlowRibbonGallery gallery)
        {
            if (gallery is InvFlowRibboniFeatureGallery)
            {
                OnOpenRibboniFeatureGallery((InvFlowRibboniFeatureGallery)gallery);
            }
        }

        /// <summary>
        /// Matches the gallery to the list from AvailableiFeatures by position: existing items are
        /// reused, new command items are appended, and surplus items are removed. Example: 5 items
        /// and 3 features → items 0–2 are overwritten and items 4 and 3 are removed; 2 items and 4
        /// features → items 0–1 are reused and 2 new items are added.
        /// </summary>
        private void OnOpenRibboniFeatureGallery(InvFlowRibboniFeatureGallery gallery)
        {
            // These empty arrays only give the out call a starting value; the handler replaces
            // them.
            string[] Texts = new string[0];
            string[] InternalCmds = new string[0];
            System.IntPtr hIcons = System.IntPtr.Zero;
            int[] nIconPositions = new int[0];
            RibbonMessageHandler.AvailableiFeatures(out Texts, out InternalCmds, out hIcons, out nIconPositions);

            // The loop length comes from Texts alone, while InternalCmds and nIconPositions are
            // read with the same index, so both must be at least as long as Texts.
            int count = Texts.Length;
            int itemCount = gallery.Items.Count;

            for (int i = 0; i < count; i++)
            {
                RibbonItem item;
                if (i < itemCount)
                {
                    // Reused entries keep their object identity; only Id, Text and the images are
                    // overwritten below.
                    item = gallery.Items[i] as RibbonItem;
                }
                else
                {
                    item = new InvFlowRibbonCommandItem();
                    gallery.Items.Add(item);
                }

                item.Id = InternalCmds[i];
                item.Text = Texts[i];

                // get iFeature icon
                System.IntPtr hIcon = InvUtil.ImageList_GetIcon(hIcons, nIconPositions[i]);
                // The bitmap is built while the icon handle is still alive, and the handle is
                // destroyed only afterwards; the large image reuses the same bitmap.
                item.Image = InvUtil.GetBitmapSourceFromHIcon(hIcon);
                InvUtil.DestroyIcon(hIcon);
                item.LargeImage = item.Image;
            }

            // remove extra item from original gallery,
            if (count < itemCount)
            {
                // Counting down means each RemoveAt leaves the indices still to be removed
                // unchanged.
                for (int i = itemCount - 1; i >= count; i--)
                {
                    gallery.Items.RemoveAt(i);
                }
            }
        }

        public virtual void OnOpenWindows(ref String[] Docs, ref bool[] newFlags)
        {
            RibbonMessageHandler.OpenWindows(out Docs, out newFlags);
        }

        public virtual void OnOpenDocument(string strDoc)
        {
            RibbonMessageHandler.OpenDocument(strDoc);
        }

        /// <summary>
        /// The ribbon selector id never reaches the handler and always yields false; every other
        /// name is forwarded.
        /// </summary>
        public virtual bool ExecuteCommand(string internalCmd)
        {
            return (internalCmd != s_ribbonSelectorId) ? RibbonMessageHandler.ExecuteCommand(internalCmd) : false;
        }

        public virtual bool ExecuteCommand(int nId)
        {
            return RibbonMessageHandler.ExecuteCommand(nId);
        }

        public virtual int ExecuteUnmanagedMessage(string messageName, string strArg, int intArg)
        {
            int returnValue = RibbonMessageHandler.ExecuteUnmanagedMessage(messageName, strArg, intArg);
            return returnValue;
        }

        // query for tool information
        public bool InvToggleIsChecked(string internalCmd, ref bool isChecked)
        {
            // The visibility result is discarded; the caller gets the enabled state as the return
            // value and the checked state through the ref parameter.
            int isVisibile = 0;
            bool isEnabled = RibbonMessageHandler.IsCommandEnabled(internalCmd, out isChecked, out isVisibile);
            return isEnabled;
        }

        public bool IsCommandEnabled(string strInternalName, out bool bIsActive, out int isVisible)
        {
            return RibbonMessageHandler.IsCommandEnabled(strInternalName, out bIsActive, out isVisible);
        }

        // for dropdown button (not in add-in)
        public bool IsDropDownCommandActive(string strInternalName)
        {
            return RibbonMessageHandler.IsDropDownCommandActive(strInternalName);
        }

        public bool RibbonComboNeedsUpdate(string strInternalName)
        {
            return RibbonMessageHandler.RibbonComboNeedsUpdate(strInternalName);
        }

        public void GetCommandId(string internalCmd, ref int commandId)
        {
            // commandId is overwritten with the handler's result; its incoming value is not used.
            commandId = RibbonMessageHandler.GetCommandId(internalCmd);
        }

        public void GetShortcut(string internalCmd, ref string shortcut, bool bLookupAccel)
        {
            RibbonMessageHandler.GetShortcut(internalCmd, ref shortcut, bLookupAccel);
        }

        public bool GetRedoTarget(ref string txnName)
        {
            return RibbonMessageHandler.GetRedoTarget(ref txnName);
        }

        public bool GetUndoTarget(ref string txnName)
        {
            return RibbonMessageHandler.GetUndoTarget(ref txnName);
        }

        public void GetToolTipUri(ref string uri)
        {
            RibbonMessageHandler.GetToolTipUri(ref uri);
        }

        public bool IsLT()
        {
            bool bLT = RibbonMessageHandler.IsLT();
            return bLT;
        }

        public bool IsAssemblyAvailable()
        {
            bool bAvailable = RibbonMessageHandler.IsAssemblyAvailable();
            return bAvailable;
        }

        public bool IsDrawingAvailable()
        {
            bool bAvailable = RibbonMessageHandler.IsDrawingAvailable();
            return bAvailable;
        }

        public int GetApplicationType()
        {
            return RibbonMessageHandler.GetApplicationType();
        }

        public bool GetConstructionEnvironmentEnabledFlag()
        {
            return RibbonMessageHandler.GetConstructionEnvironmentEnabledFlag();
        }

        public bool HavePrimaryAddin()
        {
            return RibbonMessageHandler.HavePrimaryAddin();
        }

        public bool MaximizeMainFrame()
        {
            return RibbonMessageHandler.MaximizeMainFrame();
        }

        public void GetMainFrameSize(ref System.Windows.Size size)
        {
            RibbonMessageHandler.GetMainFrameSize(ref size);
        }

        // customer interested data collection
        public void ActivateRibbonTab(string tabTitle)
        {
            RibbonMessageHandler.RecordCIP_ActivateRibbonTab(tabTitle);
        }

        public void RibbonButtonClick(string internalCmd)
        {
            // The ribbon id and the active tab title both come from the active ribbon, cast to two
            // different types; the call throws if either cast fails or no tab is active.
            string ribbonId = ((FlowRibbonControl)CommonPage.Instance.ActiveRibbon).Id;
            string tabTitle = ((RibbonControl)CommonPage.Instance.ActiveRibbon).ActiveTab.Title;
            RibbonMessageHandler.RecordCIP_RibbonButtonClick(ribbonId, tabTitle, internalCmd);
        }

        public void SecondLevelToolTipAccess(string internalCmd)
        {
            RibbonMessageHandler.RecordCIP_SecondLevelToolTipAccess(internalCmd);
        }

        public void HelpAccess(string internalCmd)
        {
            RibbonMessageHandler.RecordCIP_HelpAccess(internalCmd);
        }

        public bool AppearanceChanged(int appearance)
        {
            // Returns true whatever the handler does.
            RibbonMessageHandler.AppearanceChanged(appearance);
            return true;
        }

        public bool RecordCIP_RibbonAppearance(int ribbonAppearance)
        {
            // Always true once the handler call returns.
            RibbonMessageHandler.RecordCIP_RibbonAppearance(ribbonAppearance);
            return true;
        }

        public bool RecordCIP_RibbonTruncated(bool bRibbonTruncated)
        {
            // Always true once the handler call returns.
            RibbonMessageHandler.RecordCIP_RibbonTruncated(bRibbonTruncated);
            return true;
        }

        public void TogglePanelVisibility(string panelName, bool hidePanel)
        {
            RibbonMessageHandler.RecordCIP_TogglePanelVisibility(panelName, hidePanel);
        }

        public void GetWrappedCommandName(string wrapperCmdName, ref string wrappedCmdName)
        {
            RibbonMessageHandler.GetWrappedCommandName(wrapperCmdName, ref wrappedCmdName);
        }

        public bool IsDebugTypeEnabled(DebugVisibilityType debugType)
        {
            // The enum is sent as its underlying int value.
            return RibbonMessageHandler.IsDebugTypeEnabled((int)debugType);
        }

        public void ShowHelpByIndex(string strHelpIndex)
        {
            RibbonMessageHandler.ShowHelpByIndex(strHelpIndex);
        }

        public void NotifyAddInHelp(string cmdInternalName)
        {
            RibbonMessageHandler.NotifyAddInHelp(cmdInternalName);
        }

        public bool IsCommandBuildIn(string cmdInternalName)
        {
            // A command counts as built in if either the handler or InvRibbonCommandMgr says so;
            // when the handler returns true, the manager is not queried.
            return RibbonMessageHandler.IsCommandBuildIn(cmdInternalName) || InvRibbonCommandMgr.IsCommandBuildIn(cmdInternalName);
        }

        public bool IsNTx(OSVersion os)
        {
            return RibbonMessageHandler.IsNTx((int)os);
        }

        public bool IsDevelopment()
        {
            return RibbonMessageHandler.IsDevelopment();
        }

        /// <summary>
        /// Get list of dockable windows for the "Show Window" ribbon Combo
        /// Each dockable window consists of id, UI Name, DisplayName and tooltip
        /// </summary>
        public void GetDockableWindowsInfo(ref string[] clientId, ref string[] internalName, ref string[] displayName, ref string[] toolTip)
        {
            RibbonMessageHandler.DockableWindows(out clientId, out internalName, out displayName, out toolTip);
        }

        public bool IsAddInCmdHelpInMain(string cmdInternalName)
        {
            return RibbonMessageHandler.IsAddInCmdHelpInMain(cmdInternalName);
        }

        public bool UpdateRibbonToolTipForCustomizeItem(RibbonItem item)
        {
            // Served by the APISupport singleton rather than the message handler, as is the cache
            // check below.
            return JalbeMex.InvAIRLookContent.APISupport.Instance.UpdateRibbonToolTipForCustomizeItem(item);
        }

        public bool IsRibbonToolTipForCustomizeItemCached(string cmdInternalName)
        {
            return JalbeMex.InvAIRLookContent.APISupport.Instance.IsRibbonToolTipForCustomizeItemCached(cmdInternalName);
        }

        /// <summary>
        /// Compared by string value in ExecuteCommand; the field is static and not readonly, so
        /// assigning a new value changes which id is blocked for all instances.
        /// </summary>
        protected static string s_ribbonSelectorId = "ID_RibbonSelector";
    }

    /// <summary>
    /// Adds no members; its type alone tells SeparatorStyleSelector to use the separator style.
    /// </summary>
    public class CommandFilterSeparator : CommandFilter
    {
        public CommandFilterSeparator()
            : base()
        {
        }
    }

    public class SeparatorStyleSelector : StyleSelector
    {
        /// <summary>
        /// The separator test must come before the CommandFilter test, because a separator is also
        /// a CommandFilter and would otherwise get the plain filter style. FindResource throws if
        /// the key cannot be found from the container. Items of other types get null, which leaves
        /// the item style to WPF.
        /// </summary>
        public override System.Windows.Style SelectStyle(object item, System.Windows.DependencyObject Container)
        {
            if (item is CommandFilterSeparator)
            {
                return (System.Windows.Style)(Container as System.Windows.FrameworkElement).FindResource("FilterSeparatorStyle");
            }
            else if (item is CommandFilter)
            {
                return (System.Windows.Style)(Container as System.Windows.FrameworkElement).FindResource("FilterStyle");
            }
            else
            {
                return null;
            }
        }
    }

    public class CommandFilters : System.Collections.ObjectModel.ObservableCollection<CommandFilter>
    {
        public CommandFilters()
            : base()
        {
        }
    }

    public class DirtyFlagConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// true gives "*", false gives "", and null or any non-bool value gives null.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value is bool)
            {
                return (bool)value == false ? "" : "*";
            }
            return null;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: binding a value back throws NotSupportedException.
            throw new System.NotSupportedException();
        }
    }

    public class RibbonTabItems : System.Collections.ObjectModel.ObservableCollection<RibbonTabItem>
    {
        /// <summary>
        /// Returns the first entry whose RibbonId equals the tab's ribbon id and whose TabId equals
        /// the tab id (ordinal string comparison), or null if none matches. The tab's RibbonControl
        /// must be a FlowRibbonControl, or the cast throws.
        /// </summary>
        public RibbonTabItem FindTab(RibbonTab tab)
        {
            FlowRibbonControl ribbonControl = (FlowRibbonControl)tab.RibbonControl;
            foreach (RibbonTabItem item in this)
            {
                if (string.Equals(item.RibbonId, ribbonControl.Id)
                    && string.Equals(item.TabId, tab.Id))
                {
                    return item;
                }
            }

            return null;
        }
    }
}
