/*
 * Builds the overflow (context) items of the circular marking menu each time the menu asks for
 * them, and reports check-state changes of checkable items. Initialize hooks the AirMenuEvents
 * overflow-update and item-selected events, and UnInitialize unhooks them and deletes the
 * temporary control context. On an overflow update the control context is created lazily. Then
 * either a selection-based list is built from the answers to the static query events and ordered
 * by command group, or a predefined no-selection list is built for the 3D environment, with or
 * without an active sketch. CreateMenuItems is the shared last step that turns the info objects
 * into ribbon controls.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Components.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.UI.Common.Commands.View;
using Autodesk.Catalyst.UI.Common.Commands.Base;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu;
using FreewayCommands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;
using CommandNames = Autodesk.Catalyst.Components.Interfaces.Names.Commands;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager
{
    /// <summary>
    /// Subscribers to the static events below fill the query objects' InterestedInfoList; the
    /// events are shared by every instance of the class.
    /// </summary>
    public class CtxMenuManager
    {
        /// <summary>
        /// Written into the Description of every checkable button that CreateMenuItems creates.
        /// </summary>
        const string CheckedDescription = "Checked";
        /// <summary>
        /// Raised with a CtxMenuCmdQuery built from the current selection; handlers add the items
        /// they offer for that selection.
        /// </summary>
        static public event CtxMenuCmdQueryHandler OnCtxMenuCmdQuery;
        /// <summary>
        /// Raised for both menu kinds; handlers add items that do not depend on the selection, and
        /// these are appended after the other items.
        /// </summary>
        static public event CtxMenuNonSelBasedCmeQueryHandler OnCtxMenuNonSelBasedQuery;
        /// <summary>
        /// Raised when a checkable marking-menu item is selected, carrying the item as sender and
        /// its new check state.
        /// </summary>
        static public event CtxMenuCheckedEventHandler OnCtxMenuItemChecked;
        
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        /// <summary>
        /// One separator control shared by all built menus; CreateMenuItems compares against this
        /// reference to avoid adding two separators in a row.
        /// </summary>
        private RibbonControlSeperator mSeparatorControl = null; 
        /// <summary>
        /// Null until the first overflow update and after UnInitialize; checkable and drop-down
        /// items are created inside this context.
        /// </summary>
        internal ControlContext mControlContext = null;
        /// <summary>
        /// Built no-selection menus keyed by menu id; CreatePredefMenus replaces the entry on every
        /// call, so no entry is reused.
        /// </summary>
        private Dictionary<string, RibControlItemsStruct> mMenuDictionary = new Dictionary<string, RibControlItemsStruct>();

        internal CtxMenuManager(Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            this.mApplication= application;
        }

        internal void Initialize()
        {
            // The constructed form is not kept in a field here.
            new Autodesk.Catalyst.Components.OverlayControls.Menus.CtxMenuForm(mApplication);

            // Reuses the AirMenuEvents already registered under this key, or registers a new one,
            // so that both the menu and this class attach to the same event object.
            AirMenuEvents markingMenuEvents = Application.EventManager["Catalyst-Events-AirMenu"] as AirMenuEvents;
            if (markingMenuEvents == null)
            {
                markingMenuEvents = new AirMenuEvents(Application);
                Application.EventManager.Add(markingMenuEvents);
            }

            markingMenuEvents.OnUpdateOverflow += new MarkingMenuUpdateOverflowEventHandler(markingMenuEvents_OnUpdateOverflowItems);
            markingMenuEvents.OnItemSelected += new MarkingMenuItemSelectEventHandler(markingMenuEvents_OnItemSelected);
        }

        /// <summary>
        /// Creates the per-session control context, the shared separator and seven split buttons
        /// registered under the marking-menu item names. It is called lazily from the overflow
        /// handler.
        /// </summary>
        private void CreateTemporaryControls()
        {
            mControlContext = Application.ControlManager.ControlContexts.Create(Globals.UniqueIdentifier);
            // With no context, mControlContext stays null and the next overflow update tries
            // again.
            if (mControlContext == null)
                return;

            mSeparatorControl = mControlContext.ControlDefinitions.CreateRibbonControlSeparator();

            // Each split button below gets the same setup: standard size, split enabled and a
            // list-style drop-down; only the id and label differ.
            RibbonControlSplitButton ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemSketch, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_Sketch;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;

            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemFeatures, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_Features;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;
            
            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemPatterns, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_Patterns;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;

            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemConstructionFeatures, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_ConstructionFeatures;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;

            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemDimConstrain, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_DimConstrain;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;

            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemCircle, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_Circle;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;

            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(MarkingMenuNames.ContextMenuItemRectangle, RibbonListButtonStyle.SplitButton) as RibbonControlSplitButton;
            ctl.Text = ContextMenuRes.IDS_Label_Rectangle;
            ctl.RibbonControlSize = RibbonControlSize.Standard;
            ctl.IsSplit = true;
            ctl.ListStyle = RibbonSplitButtonListStyle.List;
        }

        /// <summary>
        /// Deletes the temporary control context, so the next overflow update after this call
        /// recreates the controls through CreateTemporaryControls.
        /// </summary>
        internal void UnInitialize()
        {
            Application.ControlManager.ControlContexts.Delete(mControlContext);
            mControlContext = null;
            mSeparatorControl = null;

            AirMenuEvents markingMenuEvents = Application.EventManager["Catalyst-Events-AirMenu"] as AirMenuEvents;
            if (markingMenuEvents != null)
            {
                // Removing a newly built delegate works because delegate equality compares target
                // and method, so this unhooks the handlers added in Initialize.
                markingMenuEvents.OnUpdateOverflow -= new MarkingMenuUpdateOverflowEventHandler(markingMenuEvents_OnUpdateOverflowItems);
                markingMenuEvents.OnItemSelected -= new MarkingMenuItemSelectEventHandler(markingMenuEvents_OnItemSelected);
            }
        }

        private Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return mApplication; }
        }

        /// <summary>
        /// Rebuilds the no-selection menu for id and stores its controls with the index of the
        /// default item. The default is captured as an object before more items are appended, then
        /// located again by reference. Because items are only ever appended, an index of 2 stays 2.
        /// A defaultIndex outside the list's range (such as -1) is stored unchanged.
        /// </summary>
        private void CreatePredefMenus(string id)
        {
            // Removing first lets the Add at the end succeed for an id that was built before.
            if (mMenuDictionary.ContainsKey(id))
                mMenuDictionary.Remove(id);
            int defaultIndex = 0;

            List<CtxMenuInfo> menuInfoList = CommandOrdering.GetNoSelectionMenu(id, out defaultIndex);
            CtxMenuInfo selectionTypeDependentCmd = null;
            // The default item is captured only when the index returned by GetNoSelectionMenu
            // falls inside the list.
            if (defaultIndex > -1 && defaultIndex < menuInfoList.Count)
            {
                selectionTypeDependentCmd = menuInfoList.ElementAt(defaultIndex);
            }
            
            CtxMenuNonSelBasedQuery queryCtx = new CtxMenuNonSelBasedQuery();
            FireNonSelBasedQueryEvent(queryCtx);
            if (queryCtx != null && queryCtx.InterestedInfoList != null && queryCtx.InterestedInfoList.Count > 0)
            {
                // Separates the predefined items from those contributed by query handlers.
                menuInfoList.Add(new CtxMenuSeparatorInfo("Separator0"));
                foreach (CtxMenuInfo item in queryCtx.InterestedInfoList)
                { 
                    menuInfoList.Add(item);
                }
            }

            RibbonControls rc = new RibbonControls();
            CreateMenuItems(menuInfoList, rc);
            if (selectionTypeDependentCmd != null)
            {
                // IndexOf finds the first entry holding this reference, so the stored index
                // follows the captured item.
                defaultIndex = menuInfoList.IndexOf(selectionTypeDependentCmd);
            }

            // A struct must have every field assigned before it is used, so both fields are set
            // before the Add.
            RibControlItemsStruct ribItems;
            ribItems.mDefaultIndex = defaultIndex;
            ribItems.mRibbonControls = rc;
            mMenuDictionary.Add(id, ribItems);
        }

        /// <summary>
        /// Turns info objects into ribbon controls appended to cm3DGenericItemList, recursing into
        /// drop-downs. Command items reuse the control already registered for the command.
        /// Checkable items get a new button each time. Info types not handled here and unknown
        /// command ids add nothing. A null list or target does nothing.
        /// </summary>
        private void CreateMenuItems(List<CtxMenuInfo> itemInfoList, RibbonControls cm3DGenericItemList)
        {
            if (itemInfoList != null && cm3DGenericItemList != null)
            {
                foreach (var inp in itemInfoList)
                {
                    if (inp is CtxMenuCmdInfo)
                    {
                        CtxMenuCmdInfo cmdInfo = inp as CtxMenuCmdInfo;
                        // A registered command is shown through its existing ribbon control; if no
                        // control is registered for it, the item is skipped.
                        if (mApplication.CommandManager.Commands.ContainsKey(cmdInfo.mId))
                        {
                            Command cmd = mApplication.CommandManager.Commands[cmdInfo.mId];
                            RibbonControl rc = Application.ControlManager.LookUpRibbonControlByCommand(cmd);
                            if (rc != null)
                            {
                                Interactor activeInteractor = Application.ActiveDocument.Interactors.ActiveInteractor;
                                // While a viewing interactor is active, the terminate command's
                                // shared control is relabelled Exit plus the active command's
                                // label; the text stays changed on that control after the menu
                                // closes.
                                if (cmd is CommandViewTerminate && activeInteractor is CommandForViewingInteractor)
                                {   
                                    RibbonControl cmdActiveRC = Application.ControlManager.LookUpRibbonControlByCommand(activeInteractor.Command);
                                    if (cmdActiveRC != null)
                                    {
                                        rc.Text = ContextMenuRes.IDS_Label_Exit + cmdActiveRC.Text;
                                    }
                                }

                                cm3DGenericItemList.Add(rc);
                            }
                        }
                        else if (SketchGeomConstraint.gRibbonBtnsDictForConstraints.ContainsKey(cmdInfo.mId))
                        {   // Constraint Commands 
                            // Constraint ids that are not registered commands come from the static
                            // constraint button dictionary; a null entry is skipped.
                            RibbonControlButton constraintCmd = SketchGeomConstraint.gRibbonBtnsDictForConstraints[cmdInfo.mId];
                            if (constraintCmd != null)
                            {
                                cm3DGenericItemList.Add(constraintCmd);
                            }
                        }
                    }
                    else if (inp is CtxMenuCheckedInfo)
                    {
                        CtxMenuCheckedInfo menuInfo = inp as CtxMenuCheckedInfo;
                        // Needs mControlContext; the overflow handler creates it before any menu
                        // is built.
                        RibbonControlButton ctl = mControlContext.ControlDefinitions.CreateRibbonControlButton(menuInfo.mId);
                        ctl.IsChecked = menuInfo.mCheckState == CheckState.Checked ? true : false;
                        ctl.Description = CheckedDescription;
                        // The cast throws InvalidCastException if the command object does not
                        // implement IRibbonControlButtonHandler.
                        ctl.Handler = (IRibbonControlButtonHandler)Application.CommandManager.Commands[menuInfo.mId];
                        ctl.Text = menuInfo.mDisplayText;
                        ctl.Tag = menuInfo.mTag;
                        cm3DGenericItemList.Add(ctl);
                    }
                    else if (inp is CtxMenuDropDownItemInfo)
                    {
                        CtxMenuDropDownItemInfo menuInfo = inp as CtxMenuDropDownItemInfo;

                        // Reuses the list button created for this id on an earlier build, or
                        // creates a split button labelled from the plugin statics.
                        RibbonControlListButton ctl = mControlContext.ControlDefinitions.RibbonControls[menuInfo.mId] as RibbonControlListButton;
                        if (ctl == null)
                        {
                            ctl = mControlContext.ControlDefinitions.CreateRibbonControlSplitButton(menuInfo.mId);
                            ctl.Text = Plugin.Statics.GetItemLabel(menuInfo.mId);
                        }
                        
                        if (ctl != null)
                        {
                            // Emptying a reused button first keeps items from a previous build out
                            // of the new list.
                            if (ctl.Items.Count > 0)
                                ctl.Items.Clear();
                            CreateMenuItems(menuInfo.mDropDownList, ctl.Items);
                            cm3DGenericItemList.Add(ctl);
                        }
                    }
                    else if (inp is CtxMenuSeparatorInfo)
                    {
                        // Skips a separator at the start of a list and directly after another
                        // separator, because the check is by reference against the one shared
                        // control. For example, items A, separator, separator, B give A,
                        // separator, B.
                        if (mSeparatorControl != null && cm3DGenericItemList.Count > 0)
                        {
                            // Add the seaparator only if last item in the list is not already a separator
                            if (cm3DGenericItemList.Last() != mSeparatorControl)
                                cm3DGenericItemList.Add(mSeparatorControl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders inpList by command group for the current mode. Phase one maps each group in the
        /// mode's order to its items, adding the constraint and other-items lists and merging
        /// subgroup items into their parent. Phase two flattens the map into one list, turning
        /// groups that NeedSubMenu into drop-downs and adding separators where the group label
        /// changes. Items whose id is not in the ordering table, and the default and delete
        /// commands, are left out.
        /// </summary>
        private List<CtxMenuInfo> GetOrderedList(string defaultCmdId, List<CtxMenuInfo> inpList, Autodesk.Catalyst.Components.Core.Utility.PathedObjectSet selSet)
        {
            Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>> itemsOrderedByGroup = new Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>>();
            itemsOrderedByGroup = CreateItemsOrderedByGroup(defaultCmdId, inpList);
            // Sketching or Modeling; this selects which group order GetGroupOrdering returns.
            ModeEnum m = GetCurrentMode();

            Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>> ret = new Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>>();

            var groupOrdering = CommandOrdering.GetGroupOrdering(m);

            for (int index = 0; index < groupOrdering.Count; index++)
            {
                // The group has items of its own; its list object is stored in ret, so the
                // AddRange calls below also change the entry in ret.
                if (itemsOrderedByGroup.ContainsKey(groupOrdering[index]))
                {
                    List<CtxMenuInfo> l;
                    itemsOrderedByGroup.TryGetValue(groupOrdering[index], out l);
                    ret.Add(groupOrdering[index], l);

                    // The selection-based constraint items are always appended to the DimConstrain
                    // group.
                    if (groupOrdering[index] == CommandOrdering.CmdGroupEnum.DimConstrain)
                    {
                        List<CtxMenuInfo> constraints = CommandOrdering.GetConstraintsMenu(MarkingMenuNames.ContextMenuSelBased);
                        if (constraints != null && constraints.Count > 0)
                        {
                            l.AddRange(constraints);
                        }
                    }

                    // For the Other group, items supplied by GetOtherItemsMenu for this selection
                    // and mode are appended.
                    if (groupOrdering[index] == CommandOrdering.CmdGroupEnum.Other)
                    {
                        List<CtxMenuInfo> other = CommandOrdering.GetOtherItemsMenu(selSet, inpList, GetCurrentMode());
                        if (other != null && other.Count > 0)
                        {
                            l.AddRange(other);
                        }
                    }
                }
                else
                {
                    // With no own items, the Other group still gets an entry, which may be null;
                    // the flatten loop skips null lists.
                    if (groupOrdering[index] == CommandOrdering.CmdGroupEnum.Other)
                    {
                        List<CtxMenuInfo> other = CommandOrdering.GetOtherItemsMenu(selSet, inpList, GetCurrentMode());
                        ret.Add(groupOrdering[index], other);
                    }
                    // The DimConstrain entry is added only when there are constraint items.
                    if (groupOrdering[index] == CommandOrdering.CmdGroupEnum.DimConstrain)
                    {
                        List<CtxMenuInfo> constraints = CommandOrdering.GetConstraintsMenu(MarkingMenuNames.ContextMenuSelBased);
                        if (constraints != null && constraints.Count > 0)
                        {
                            ret.Add(groupOrdering[index], constraints);
                        }
                    }
                    // Items of each subgroup are merged into the parent group's entry in subgroup
                    // order, creating the entry if neither branch above added one.
                    var subGroupOrdering = CommandOrdering.GetSubGroupOrdering(groupOrdering[index]);
                    if (subGroupOrdering != null && subGroupOrdering.Count > 0)
                    {
                        for (int j = 0; j < subGroupOrdering.Count; j++)
                        {
                            if (itemsOrderedByGroup.ContainsKey(subGroupOrdering[j]))
                            {
                                List<CtxMenuInfo> l;
                                itemsOrderedByGroup.TryGetValue(subGroupOrdering[j], out l);

                                if (ret.ContainsKey(groupOrdering[index]))
                                {
                                    List<CtxMenuInfo> l2;
                                    ret.TryGetValue(groupOrdering[index], out l2);
                                    l2.AddRange(l);
                                }
                                else
                                    ret.Add(groupOrdering[index], l);
                            }
                        }
                    }
                }
            }

            List<CtxMenuInfo> retList = new List<CtxMenuInfo>();
            // Entries are read back by position in the order they were added to ret.
            for (int index = 0; index < ret.Count; ++index )
            {
                var x = ret.ElementAt(index);
                List<CtxMenuInfo> l = x.Value;
                if (l != null)
                {
                    var y = ret.ElementAt(index);
                    // A group with subgroups can mix items from several groups, so separators are
                    // placed between runs that share a group label.
                    var subGroupOrdering = CommandOrdering.GetSubGroupOrdering(y.Key);
                    if (subGroupOrdering != null && subGroupOrdering.Count > 0)
                    {
                        var cmdGrp = ret.ElementAt(index);

                        string childGrp = CommandOrdering.GetCmdGroupName(cmdGrp.Key);
                        // For example, items A and B in one subgroup and C in another give a
                        // drop-down of A, B, separator, C. Without a submenu the same run is
                        // inlined.
                        if (NeedSubMenu(ret.ElementAt(index).Key))
                        {
                            CtxMenuDropDownItemInfo dropDownInfo = new CtxMenuDropDownItemInfo(childGrp);
                            string defLabel = "";
                            string dropDownLabel = "";

                            foreach (CtxMenuInfo item in l)
                            {
                                // An item whose id is not in the ordering table keeps the previous
                                // label, so it does not start a new run.
                                if (CommandOrdering.OrderedList.Keys.Contains(item.mId))
                                {
                                    CommandOrdering.CmdGroupEnum g;
                                    CommandOrdering.OrderedList.TryGetValue(item.mId, out g);
                                    defLabel = CommandOrdering.GetCmdGroupName(g);
                                }
                                // The first labelled item sets the current label without adding a
                                // separator, so the run never starts with a separator.
                                if (dropDownLabel == string.Empty)
                                    dropDownLabel = defLabel;
                                if (dropDownLabel != defLabel)
                                {
                                    dropDownLabel = defLabel;
                                    dropDownInfo.AddDropDownItem(new CtxMenuSeparatorInfo(""));
                                }
                                dropDownInfo.AddDropDownItem(item);
                            }
                            retList.Add(dropDownInfo);
                        }
                        else
                        {
                            string defLabel = "";
                            string dropDownLabel = "";

                            foreach (CtxMenuInfo item in l)
                            {
                                if (CommandOrdering.OrderedList.Keys.Contains(item.mId))
                                {
                                    CommandOrdering.CmdGroupEnum g;
                                    CommandOrdering.OrderedList.TryGetValue(item.mId, out g);
                                    defLabel = CommandOrdering.GetCmdGroupName(g);
                                }
                                if (dropDownLabel == string.Empty)
                                    dropDownLabel = defLabel;
                                if (dropDownLabel != defLabel)
                                {
                                    dropDownLabel = defLabel;
                                    retList.Add(new CtxMenuSeparatorInfo(""));
                                }
                                retList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        // A group without subgroups either becomes one drop-down named after the
                        // group, or is inlined after a separator.
                        if (NeedSubMenu(ret.ElementAt(index).Key))
                        {
                            string grpName = CommandOrdering.GetCmdGroupName(ret.ElementAt(index).Key);
                            CtxMenuDropDownItemInfo dropDownInfo = new CtxMenuDropDownItemInfo(grpName);
                            foreach (CtxMenuInfo item in l)
                            {
                                dropDownInfo.AddDropDownItem(item);
                            }
                            retList.Add(dropDownInfo);
                        }
                        else
                        {
                            // A separator comes before the group's items unless the list is empty
                            // or ends with a separator; CreateMenuItems later drops a leading one.
                            if (l.Count > 0 && !(l.Last() is CtxMenuSeparatorInfo))
                            {
                                retList.Add(new CtxMenuSeparatorInfo(""));
                            }
                            retList.AddRange(l);
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Groups inpList by the group the ordering table gives each command or drop-down id, then
        /// sorts every group by the id's position in the table's key list. Checkable items, ids
        /// missing from the table, the delete command and defaultCmdId are dropped. Within a group,
        /// when two items map to the same position, only the first is kept.
        /// </summary>
        private Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>> CreateItemsOrderedByGroup(string defaultCmdId, List<CtxMenuInfo> inpList)
        {
            Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>> ret = new Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>>();
            Dictionary<string, CommandOrdering.CmdGroupEnum> tmpList = CommandOrdering.OrderedList;
            foreach (var inp in inpList)
            {
                if (inp != null)
                {
                    CommandOrdering.CmdGroupEnum g = CommandOrdering.CmdGroupEnum.None;
                    if (inp is CtxMenuCmdInfo)
                    {
                        CtxMenuCmdInfo cmdInfo = inp as CtxMenuCmdInfo;
                        // The default command is left out here because CreateSelectionBasedMenu
                        // inserts it at the top itself; an empty defaultCmdId matches nothing.
                        if (cmdInfo.mId == FreewayCommands.DeleteCommand || (defaultCmdId != string.Empty && cmdInfo.mId == defaultCmdId))
                            continue;
                        if (tmpList.Keys.Contains(cmdInfo.mId))
                        {
                            tmpList.TryGetValue(cmdInfo.mId, out g);
                        }
                    }
                    else if (inp is CtxMenuDropDownItemInfo)
                    {
                        CtxMenuDropDownItemInfo ctxMenuDropDown = inp as CtxMenuDropDownItemInfo;
                        // Drop-downs are grouped by their command id rather than their menu id.
                        if (tmpList.Keys.Contains(ctxMenuDropDown.mCmdId))
                        {
                            tmpList.TryGetValue(ctxMenuDropDown.mCmdId, out g);
                        }
                    }
                    // None means no group was found, and the item is dropped.
                    if (g != CommandOrdering.CmdGroupEnum.None)
                    {
                        if (ret.ContainsKey(g))
                        {
                            List<CtxMenuInfo> l;
                            ret.TryGetValue(g, out l);
                            l.Add(inp);
                        }
                        else
                        {
                            List<CtxMenuInfo> l = new List<CtxMenuInfo>();
                            l.Add(inp);
                            ret.Add(g, l);
                        }
                    }
                }
            }

            // Sorting the items in each group
            List<string> sortedCommands = CommandOrdering.OrderedList.Keys.ToList();
            // Iterate through all the groups
            for (int i = 0; i < ret.Count; i++)
            {
                CommandOrdering.CmdGroupEnum c = ret.ElementAt(i).Key;
                if(c != CommandOrdering.CmdGroupEnum.None)
                {
                    List<CtxMenuInfo> items = ret.ElementAt(i).Value;
                    // Keys are table positions, so reading the values gives the items in table
                    // order. For example, ids at positions 7, 2 and 5 come out as 2, 5, 7.
                    SortedDictionary<int, CtxMenuInfo> sortedItems = new SortedDictionary<int, CtxMenuInfo>();
                    foreach (var item in items)
                    {
                        int order = sortedCommands.IndexOf(item is CtxMenuDropDownItemInfo ? (item as CtxMenuDropDownItemInfo).mCmdId : item.mId);
                        if(!sortedItems.ContainsKey(order))
                        {
                            sortedItems.Add(order, item);
                        }
                    }
                    // From the sorted dictionary create List<CtxMenuInfo>
                    ret.ElementAt(i).Value.Clear();
                    // The list is refilled in place, so the dictionary entry keeps the same list
                    // object.
                    ret.ElementAt(i).Value.AddRange(sortedItems.Values.ToList());
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the controls for a non-empty selection; it returns an empty collection when no
        /// handler answers the selection query. The default command goes first. It is the ordering
        /// table's default if a handler offered it, otherwise the first top-level command of the
        /// ordered list. When that id is not a registered command, the view-home command goes first
        /// instead.
        /// </summary>
        private RibbonControls CreateSelectionBasedMenu(Autodesk.Catalyst.Components.Core.Utility.PathedObjectSet selSet)
        {
            RibbonControls cm3DGenericItemList = new RibbonControls();
            CtxMenuCmdQuery queryCtx = new CtxMenuCmdQuery(selSet);
            FireQueryEvent(queryCtx);
    
            if (queryCtx != null && queryCtx.InterestedInfoList != null && queryCtx.InterestedInfoList.Count > 0)
            {                
                // Items that do not depend on the selection are added only when a handler has
                // answered the selection query.
                CtxMenuNonSelBasedQuery selBasedCMQuery = new CtxMenuNonSelBasedQuery();
                FireNonSelBasedQueryEvent(selBasedCMQuery);
                if(selBasedCMQuery != null && selBasedCMQuery.InterestedInfoList != null && selBasedCMQuery.InterestedInfoList.Count >0)
                {
                    queryCtx.InterestedInfoList.AddRange(selBasedCMQuery.InterestedInfoList);
                }

                string defaultCmdId = CommandOrdering.GetDefaultCommandId(selSet);
                bool defInList = false;
                foreach (CtxMenuInfo item in queryCtx.InterestedInfoList)
                {
                    if (item != null && item.mId == defaultCmdId)
                    {
                        defInList = true;
                        break;
                    }
                }

                // A default no handler offered is dropped, so it is neither shown at the top nor
                // excluded from the ordered list.
                if (defInList == false)
                {
                    defaultCmdId = "";
                }

                List<CtxMenuInfo> finalCmdInfoList = GetOrderedList(defaultCmdId, queryCtx.InterestedInfoList, selSet);

                if (finalCmdInfoList != null && finalCmdInfoList.Count > 0)
                {
                    // Only top-level command items qualify as the fallback default; drop-downs and
                    // separators are passed over. The chosen item is removed so that it does not
                    // appear twice.
                    if (string.IsNullOrEmpty(defaultCmdId))
                    {
                        //Verify default insertion on existence
                        foreach (CtxMenuInfo item in finalCmdInfoList)
                        {
                            if (item is CtxMenuCmdInfo)
                            {
                                defaultCmdId = item.mId;
                                finalCmdInfoList.Remove(item);
                                break;
                            }
                        }
                    }

                    // Only one trailing separator is removed.
                    if (finalCmdInfoList.Count > 0 && finalCmdInfoList.Last() is CtxMenuSeparatorInfo)
                    {
                        finalCmdInfoList.Remove(finalCmdInfoList.Last());
                    }

                    if (!string.IsNullOrEmpty(defaultCmdId) && Application.CommandManager.Commands.ContainsKey(defaultCmdId))
                    {
                        CtxMenuCmdInfo cmdInfo = new CtxMenuCmdInfo(defaultCmdId);
                        finalCmdInfoList.Insert(0, cmdInfo);
                    }
                    else
                    {
                        // If the fallback item removed above is not a registered command, it is
                        // replaced here rather than shown.
                        finalCmdInfoList.Insert(0, new CtxMenuCmdInfo(CommandNames.CommandViewHome));
                    }

                    CreateMenuItems(finalCmdInfoList, cm3DGenericItemList);
                }
            }
            return cm3DGenericItemList;
        }

        /// <summary>
        /// Handles the menu's overflow-update request. The sender must be the circular marking
        /// menu; other senders are ignored. A non-empty selection-based list is shown with index 0
        /// as default. Otherwise, only in the 3D environment, a no-selection list is shown: the
        /// sketch variant when an active sketch counts as sketch context, else the general one.
        /// </summary>
        private void markingMenuEvents_OnUpdateOverflowItems(object sender)
        {
            // Controls are created on first use and again after UnInitialize.
            if (mControlContext == null)
            {
                CreateTemporaryControls();
            }
            
            if (sender != null && sender is FwCircularMarkingMenu) 
            {
                FwCircularMarkingMenu ctx = sender as FwCircularMarkingMenu;
                if (ctx != null)
                {
                    bool noSelectionBased = true;
                    // A menu with this identifier always gets the no-selection list, whatever is
                    // selected.
                    if (ctx.UniqueIdentifier == "CmdActive")
                    {
                        noSelectionBased = true;
                    }
                    else
                    {
                        SelectionSet selSet = Application.ActiveDocument.SelectionSet;
                        // When the right-click selection setting is on, highlighted objects are
                        // moved into an empty selection before the count is checked.
                        if((Application.ActiveDocument as FreewayDocument).FreewayApplicationSettings.mRightClickSelection)
                        {
                            PerformPreselect();
                        }
                        if(selSet.Count != 0)
                        {
                            RibbonControls cm3DGenericItemList = CreateSelectionBasedMenu(selSet);
                            if (cm3DGenericItemList != null && cm3DGenericItemList.Count > 0)
                            {
                                // The default index is 0 because CreateSelectionBasedMenu puts the
                                // default command first.
                                ctx.SetOverflowItems(cm3DGenericItemList, 0);
                                noSelectionBased = false;
                            }
                        }
                    }
                    // This also covers a selection whose built menu was empty.
                    if(noSelectionBased)
                    {
                        // Outside the 3D environment no overflow items are set.
                        if (noSelectionBased && (mApplication as Components.Application.Objects.Application).EnvironmentManager.ActiveEnvironment == Components.Application.Objects.FreewayEnvironment.ENVIRONMENT_3D)
                        {
                            FreewayDocument doc = (mApplication as Components.Application.Objects.Application).ActiveDocument as FreewayDocument;
                            FreewaySheet3D fwSheet3d = doc.ActiveModelSheet as FreewaySheet3D;
                            if(fwSheet3d != null && fwSheet3d.Freeway3DCreationContext.ActiveSketch != null && IsInSketchContext(fwSheet3d.Freeway3DCreationContext.ActiveSketch))
                            {
                                CreatePredefMenus(MarkingMenuNames.ContextMenuNoSelectionActiveSketch);
                                if(mMenuDictionary.ContainsKey(MarkingMenuNames.ContextMenuNoSelectionActiveSketch))
                                {
                                    RibControlItemsStruct ribItems;
                                    mMenuDictionary.TryGetValue(MarkingMenuNames.ContextMenuNoSelectionActiveSketch, out ribItems);

                                    RibbonControls ribbonControls = ribItems.mRibbonControls;
                                    if (ribbonControls != null && ribbonControls.Count > 0)
                                    {
                                        ctx.SetOverflowItems(ribItems.mRibbonControls, ribItems.mDefaultIndex);
                                        // If the sketch menu is empty, the general no-selection
                                        // menu is not tried either; the method just ends.
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                CreatePredefMenus(MarkingMenuNames.ContextMenuNoSelection);
                                if (mMenuDictionary.ContainsKey(MarkingMenuNames.ContextMenuNoSelection))
                                {
                                    RibControlItemsStruct ribItems;
                                    mMenuDictionary.TryGetValue(MarkingMenuNames.ContextMenuNoSelection, out ribItems);

                                    RibbonControls ribbonControls = ribItems.mRibbonControls;
                                    if (ribbonControls != null && ribbonControls.Count > 0)
                                    {
                                        ctx.SetOverflowItems(ribItems.mRibbonControls, ribItems.mDefaultIndex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A checkable item reports the check state it holds when the event arrives; other items
        /// and other senders are ignored.
        /// </summary>
        private void markingMenuEvents_OnItemSelected(object sender)
        {
            AirMenuItem item = sender as AirMenuItem;
            if (item != null && item.IsCheckable)
            {
                CheckState newState = item.IsChecked ? CheckState.Checked : CheckState.Unchecked;
                FireItemCheckedEvent(sender, newState);
            }
        }

        /// <summary>
        /// Nothing happens when there are no subscribers.
        /// </summary>
        internal static void FireItemCheckedEvent(object sender, CheckState checkState)
        {
            if (OnCtxMenuItemChecked != null)
            {
                OnCtxMenuItemChecked(sender, checkState);
            }
        }

        /// <summary>
        /// Sketching when the 3D environment has an active sketch on a 3D sheet; Modeling
        /// otherwise, including in other environments. Unlike the overflow handler, this does not
        /// consult IsInSketchContext.
        /// </summary>
        private ModeEnum GetCurrentMode()
        {
            ModeEnum ret = ModeEnum.Modeling;
            if((mApplication as Components.Application.Objects.Application).EnvironmentManager.ActiveEnvironment == Components.Application.Objects.FreewayEnvironment.ENVIRONMENT_3D)
            {
                FreewayDocument doc = (mApplication as Components.Application.Objects.Application).ActiveDocument as FreewayDocument;
                FreewaySheet3D fwSheet3d = doc.ActiveModelSheet as FreewaySheet3D;
                if(fwSheet3d != null && fwSheet3d.Freeway3DCreationContext.ActiveSketch != null)
                {
                    ret = ModeEnum.Sketching;
                }
            }
            return ret;
        }

        /// <summary>
        /// True for the six groups that are shown as drop-downs; all other groups are inlined.
        /// </summary>
        private bool NeedSubMenu(CommandOrdering.CmdGroupEnum grpEnum)
        {
            bool ret = false;
            if (grpEnum == CommandOrdering.CmdGroupEnum.Main ||
                grpEnum == CommandOrdering.CmdGroupEnum.SolidFeaturesGrp ||
                grpEnum == CommandOrdering.CmdGroupEnum.SurfaceFeaturesGrp ||
                grpEnum == CommandOrdering.CmdGroupEnum.ConstructionFeatures ||
                grpEnum == CommandOrdering.CmdGroupEnum.DimConstrain ||
                grpEnum == CommandOrdering.CmdGroupEnum.FormEditCmdsGrp)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Decides whether the active sketch should get the sketch no-selection menu.
        /// </summary>
        private bool IsInSketchContext(Sketch sk)
        {
            // A sketch that works as transient never counts as sketch context.
            if (sk.WorkAsTransient)
                return false;

            // With no active interactor to inspect, the sketch counts as sketch context.
            if (mApplication == null || mApplication.ActiveDocument == null || mApplication.ActiveDocument.Interactors == null || mApplication.ActiveDocument.Interactors.ActiveInteractor == null)
                return true;

            // While the torus, sphere, box or cylinder command is active, the sketch does not
            // count as sketch context.
            if (mApplication.ActiveDocument.Interactors.ActiveInteractor.Command.UniqueIdentifier == FreewayCommands.TorusCommand ||
                mApplication.ActiveDocument.Interactors.ActiveInteractor.Command.UniqueIdentifier == FreewayCommands.SphereCommand ||
                mApplication.ActiveDocument.Interactors.ActiveInteractor.Command.UniqueIdentifier == FreewayCommands.BoxCommand ||
                mApplication.ActiveDocument.Interactors.ActiveInteractor.Command.UniqueIdentifier == FreewayCommands.CylinderCommand)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the highlighted objects into the selection when it is empty, so a right-click on
        /// a highlighted object produces a selection-based menu. Objects already selected are left
        /// as they are.
        /// </summary>
        private void PerformPreselect()
        {
            if (mApplication != null && mApplication.ActiveDocument != null && mApplication.ActiveDocument.SelectionSet != null)
            {
                // Should not have selection coming in
                SelectionSet selSet = mApplication.ActiveDocument.SelectionSet;
                if (selSet.Count == 0)
                { 
                    List<PathedObject> l = mApplication.ActiveDocument.HighlightSet.ToList();
                    if (l != null && l.Count > 0)
                    {
                        for (int i = 0; i < l.Count; i++)
                        {
                            PathedObject po = l[i];
                            if(po != null)
                            {
                                // Heads-up display objects and their items are never moved into
                                // the selection.
                                if(!(po.Object is HeadsUpDisplay) && !(po.Object is HeadsUpDisplayItem))
                                {
                                    Application.ActiveDocument.SelectionSet.Add(po);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no subscribers the query stays empty, and CreateSelectionBasedMenu returns no
        /// items.
        /// </summary>
        private void FireQueryEvent(CtxMenuCmdQuery queryCtx)
        {   
            if (OnCtxMenuCmdQuery != null)
                OnCtxMenuCmdQuery(queryCtx);
        }

        /// <summary>
        /// Called for both menu kinds; with no subscribers nothing is appended.
        /// </summary>
        private void FireNonSelBasedQueryEvent(CtxMenuNonSelBasedQuery query)
        {
            if (OnCtxMenuNonSelBasedQuery != null)
                OnCtxMenuNonSelBasedQuery(query);
        }
    }
}
