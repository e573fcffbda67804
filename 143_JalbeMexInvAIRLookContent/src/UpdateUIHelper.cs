using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using AdWindows = Autodesk.Windows;
using JalbeMex.InvAIRLookContent.macro;
using JalbeMex.InvAIRLookContent.SBTB;
using JalbeMex.InvAIRLookResources;
using Autodesk.Ribbon.FlowRibbon;
using JalbeMex.InvAIRLookResources.Util;

using System.Windows.Media;

namespace JalbeMex.InvAIRLookContent
{
	/// <summary>
	/// Singleton that runs the idle-time refresh of ribbon tabs, panels, QAT, application menu and
	/// combos; every call goes through Instance.
	/// </summary>
	public class UpdateUIHelper
	{
		#region Private Constructor
		private UpdateUIHelper()
		{
		}
		#endregion

		const int kNoVisibilityChange = -1;
		const int kVisible = 1;
		#region Private fields

		private static UpdateUIHelper mInstance;
		private static bool m_bUpdateItemData;

		// Are we updating the ribbon for the first time?
		bool s_bNeedsFullRibbonUpdate;

		List<string> s_RibbonsToUpdate = new List<string>();

		RibbonItemCollection m_removeItemsFromQat = new RibbonItemCollection();
		RibbonItemCollection m_addItemsToQat = new RibbonItemCollection();

		bool kbSketchComboInitialized = false;

		Autodesk.Windows.RibbonTab m_LastActiveRibbonTab;
		#endregion Private fields

		#region Static Contructor
		//Explicit static constructor to tell C# compiler not to mark type as before FieldInit
		static UpdateUIHelper()
		{
			mInstance = new UpdateUIHelper();	 

		}

		public static UpdateUIHelper Instance
		{
			get
			{
				return mInstance;
			}
		}
		#endregion

		#region Properties
		private InvFlowRibbonControl ActiveRibbon
		{
			// return the last-used flowribbon
			get
			{
				return CommonPage.Instance.ActiveRibbon;
			}
		}

		public static bool UpdateItemData
		{
			get
			{
				return m_bUpdateItemData;
			}
			set
			{
				m_bUpdateItemData = value;
			}
		}

		#region Implementation of IUpdateUIHelper
		public bool NeedsFullUpdate
		{
			get
			{ return s_bNeedsFullRibbonUpdate;}
			set
			{ s_bNeedsFullRibbonUpdate = value; }
		}
		#endregion Implementation of IUpdateUIHelper
		#endregion Properties
		public void MarkRibbonToUpdate(string strRibbonId)
		{
			// Null, empty and duplicate ids are ignored, so each ribbon is queued at most once.
			if(!string.IsNullOrEmpty(strRibbonId) && !s_RibbonsToUpdate.Contains(strRibbonId))
			{
				s_RibbonsToUpdate.Add(strRibbonId);
			}
		}

		#region Update Ribbon Handling
		public virtual void OnIdleCmdUpdateUi()
		{
			// Nothing on the ribbon is touched while updating is stopped, including the full
			// update for unloaded apps.
			if (CommonPage.StopUpdatingRibbonUI)
			{
				return;
			}
			if (NeedsFullUpdate)
			{
				//there are some unloaded apps that need to update their ribbon
				//their state may have changed since the last time they were updated
				UpdateQATItemsForUnloadedApps();
				UpdateRibbonItemsForUnloadedApps();
			}
			#region not fully ready yet
			if (ActiveRibbon == null)
			{
				return;
			}
			
			// This flag scopes combo item refreshes to the idle pass and is reset at the end of
			// the method.
			UpdateItemData = true;

			// update QAT... find all those AddIn-bound items and update them
			QuickAccessToolBarSource qat = ComponentManager.QuickAccessToolBar;
			FindAndUpdateCmd(qat.Items, true);

			// Update items on every tab.
			bool bFirstTime = ActiveRibbon.FirstTimeFlag;
			foreach (RibbonTab tab in ActiveRibbon.Tabs)
			{
				// Update current tab per usual procedures.
				// We want to manually update any other tabs,
				// so we can "mark" them dirty
				if ((tab.IsActive || tab.IsMergedContextualTab))
				{
					if (tab.IsVisible)
					{
						// notify the client, on the first new tab
						if (tab.IsActive && tab != m_LastActiveRibbonTab)
						{
							ContentUtil.RibbonMessageHandler.NotifyRibbonComboToUpdate();
							m_LastActiveRibbonTab = tab;
						}
						UpdateUiRibbon(tab, bFirstTime);
					}
				}
			}
			UpdateUiFloatingPanels(ActiveRibbon, bFirstTime);

			InvToolbarTraySource.OnIdleUpdateUI(this);

			// Always check the Help button - it is disabled whenever App is busy (CDR 55957,56059)
			int visibility = kNoVisibilityChange;
			RibbonItem item = ComponentManager.HelpButton;
			UpdateUIUtil.UpdateItem(item, ref visibility);

			UpdateItemData = false;
			#endregion
		}

		public void UpdateUiRibbon(RibbonTab tab, bool bFirstTime)
		{
			int nAllPanels = 0;
			int nHideableHiddenPanels = 0;

			foreach (RibbonPanel panel in tab.Panels)
			{
				UpdateUiPanel(panel, false, bFirstTime);

				// count panels for the tab - needed for unloading addin
				if (panel.IsVisible || !panel.IsAnonymous)
				{
					nAllPanels++;
					FlowRibbonPanel invPanel = panel as FlowRibbonPanel;
					if (invPanel != null)
					{
						if (invPanel.HideIfLastVisible)
						{
							nHideableHiddenPanels++;
						}
					}
				}
			}

			// now set up tab flags
			InvFlowRibbonTab invTab = tab as InvFlowRibbonTab;
			if (invTab != null)
			{
				invTab.NeedsUpdateAndReflow = false;
			}

			// update the tab visibility
			// hide this tab, if it has no "available" children
			bool bTabHasAvailablePanels = (nAllPanels > nHideableHiddenPanels);
			if (invTab != null)
			{
				// avoid setting it multiple times - risk of ribbon events, like panel reflows after
				// update ribbon ui has been called
				if (bFirstTime || (bTabHasAvailablePanels != invTab.HasAvailablePanels))
				{
					invTab.HasAvailablePanels = bTabHasAvailablePanels;
					invTab.IsAnonymous = !invTab.HasAvailablePanels;

					bool bSetVisible = bTabHasAvailablePanels;
					if (bTabHasAvailablePanels)
					{
						if (bFirstTime)
						{
							bSetVisible = tab.IsVisible;
						}
						// non force off tab should turn on item available if
						// its availability state is changed
						else if (!InvControls.GetForcedOff(invTab))
						{
							bSetVisible = false;
						}
						InvControls.SetForcedOff(invTab, false);
					}
					else
					{
						// mark the tabs as forced off if the tab needs to be invisible
						InvControls.SetForcedOff(invTab, InvControls.GetForcedOff(invTab)|| tab.IsVisible);
					}

					// setting it multiple times causes multiple reflows 
					if (tab.IsVisible != bSetVisible)
					{
						tab.IsVisible = bSetVisible;
					}
				}
			}

			// after tab, panels, and controls are up to date, reflow grid
			// The Reflow is now handled by the activation class.
		}

		private void UpdateUiFloatingPanels(RibbonControl ribbon, bool bFirstTime)
		{
			ReadOnlyCollection<RibbonPanel> panels = ribbon.FloatingPanels;
			foreach (RibbonPanel panel in panels)
			{
				UpdateUiPanel(panel, false, bFirstTime);
			}
		}

		private void UpdateUiPanel(RibbonPanel panel, bool maintainHiddenItems, bool bFirstTime)
		{
			MacroCmdsUtil.Instance.LoadCommands(panel);

			RibbonPanelSource src = panel.Source;

			FlowRibbonPanelSource flow = src as FlowRibbonPanelSource;
			RibbonItemCollection items = src.Items;
			if (flow != null)
			{
				// we need to update the origial items, even though the panel items will be updated
				// an easy way to see this is that as you change panel width, if you hide the panel
				// then show it, it will revert to the unconstrained button
				// since the panel reverts to the origilal items
				items = flow.OriginalItems;
			}

			bool bPanelNeedsReflow = false;
			bool bVisibilityChanged = false;
			bool bNewVisiblity = FindAndUpdateCmd(items, maintainHiddenItems, out bVisibilityChanged, bFirstTime);

			// Procedure
			// Always initially hide
			// Check to see if the panel has available items
			// If these don't match close the floating panel 
			// and mark the panel for reflow

			InvFlowRibbonPanel invPanel = panel as InvFlowRibbonPanel;
			if (invPanel != null)
			{
				// The panel's flags change only on the first pass or when its availability has
				// changed, which avoids repeated reflows.
				if (bFirstTime || (bNewVisiblity != invPanel.PanelHasVisibleItems))
				{
					invPanel.PanelHasVisibleItems = bNewVisiblity;
					panel.IsAnonymous = !bNewVisiblity;

					bool bSetVisible = bNewVisiblity;
					if (bNewVisiblity)
					{
						if (bFirstTime)
						{
							bSetVisible = panel.IsVisible;
						}
						// non force off panel should turn on panel as the availability
						// state of the item changed. 
						// If the user has toggled the panel visible state
						// it is put into a force off mode. Then we will not
						// update the panel to be turned back visible.
						else if (!InvControls.GetForcedOff(invPanel))
						{
							// Newly available panels stay hidden unless they were forced off
							// earlier; forced-off panels are shown again, and the flag is then
							// cleared.
							bSetVisible = false;
						}
						InvControls.SetForcedOff(invPanel, false);
					}
					else
					{
						// mark the panels as forced off if no items are available in the panel
						InvControls.SetForcedOff(invPanel, InvControls.GetForcedOff(invPanel) || panel.IsVisible);
					}

					// avoid setting it multiple times - risk of ribbon events, like panel reflows after
					panel.IsVisible = bSetVisible;
				}
			}

			// trigger a reflow so the newly hidden/shown item gets positioned
			if (src is FlowRibbonPanelSource)
			{
				FlowRibbonPanelSource fSrc = src as FlowRibbonPanelSource;
				bPanelNeedsReflow = fSrc.NeedsReflow;
			}
			FlowRibbonControl ctrl = panel.RibbonControl as FlowRibbonControl;
			if (ctrl != null)
			{
				// The panel is reflowed only when an item's availability changed or the flow
				// source asks for a reflow.
				if (bVisibilityChanged || bPanelNeedsReflow)
				{
					ctrl.ReflowPanel(panel);
				}
			}	


			//Special treatments
			/*
			 *	Brute force...
			 *	Model feature tools and sheet metal feature tools are special
			 *	in respect that they contain the row panels around it, which is not
			 *	following the convention. So in this situation we need to treat the
			 *	panel themselves instead of the children in these two
			 * 
			 * check AddInInventorRibbonItem.CheckAvailablility() for method that conflicts
			 * with this
			 */
			if (src.Id == "id_ModelFeaturesPanel" || src.Id == "id_SheetMetalFeaturesPanel")
			{
				panel.IsVisible = PanelChildrenVisible(items);

			}

			// these two commands are outside the sketch panel, but isn't part of the panel collections
			if (src.Id == "id_PanelP_2DSketchReturnTo3D")
			{
				panel.IsVisible = PanelChildrenVisible(items);
			}
		}

		/// <summary>
		/// The function is to force update children update to its parents'
		/// </summary>
		/// <param name="ribbon"></param>
		/// <param name="maintainHiddenItems"></param>
		public virtual void UpdateUiForTheWholeRibbon(InvFlowRibbonControl ribbon, bool maintainHiddenItems)
		{
			if (CommonPage.StopUpdatingRibbonUI)
			{
				return;
			}
			if (ribbon == null)
			{
				ribbon = ActiveRibbon;
			}
			if (ribbon != null)
			{
				foreach (RibbonTab tab in ribbon.Tabs)
				{
					UpdateUiRibbon(tab, ribbon.FirstTimeFlag);
				}
				UpdateUiFloatingPanels(ribbon, ribbon.FirstTimeFlag);
				// The first-time flag is cleared only after every tab and floating panel has been
				// processed with it.
				ribbon.FirstTimeFlag = false;
			}
		}

		private bool PanelChildrenVisible(Autodesk.Windows.RibbonItemCollection items)
		{
			foreach (RibbonItem item in items)
			{
				RibbonRowPanel panel;
				if (item is RibbonRowPanel)
				{
					panel = (RibbonRowPanel)item;
					foreach (RibbonItem innerItem in panel.Items)
					{
						if (innerItem.IsVisible)
						{
							return true;
						}
					}
				}
				else
				{
					if (item.IsVisible)
					{
						return true;
					}
				}
			}
			return false;
		}

		private void UpdateRibbonItemsForUnloadedApps()
		{
			if (CommonPage.Instance.RibbonDictionary != null)
			{
				foreach (string ribbonid in CommonPage.Instance.RibbonDictionary.Keys)
				{
					// Only ribbons queued through MarkRibbonToUpdate are refreshed here.
					if (s_RibbonsToUpdate.Contains(ribbonid))
					{
						InvFlowRibbonControl fRibbon = CommonPage.Instance.RibbonDictionary[ribbonid];
						if (fRibbon != null)
						{
							foreach (FlowRibbonTab tab in fRibbon.Tabs)
							{
								UpdateUiRibbon(tab, fRibbon.FirstTimeFlag);
							}
							UpdateUiFloatingPanels(fRibbon, fRibbon.FirstTimeFlag);
							fRibbon.FirstTimeFlag = false;
						}
					}

				}
				// Do this here, because the application menu get built from the ribbon.
				ApplicationMenu menu = ComponentManager.ApplicationMenu;
				FindAndUpdateCmdVisiblity(menu.MenuContent.Items, true);		
				
				// Make the main ribbon show all the new commands   CDR #46381
				FlowRibbonControl.SetNeedToReflowAllRibbons();
				// NeedsFullUpdate stays set when there is no active ribbon, so the full update is
				// tried again on the next idle pass.
				if (ActiveRibbon != null)
				{
					ActiveRibbon.ReflowTabs();
					NeedsFullUpdate = false;
				}
				QuickAccessToolBarSource qat = ComponentManager.QuickAccessToolBar;
				// remove those we need to remove
				// we only remove the internal visiblity flag
				// and leave the QAT sources to itself
				FindAndUpdateCmdVisiblity(qat.Items, false, true);
			}
		}

		private void UpdateQATItemsForUnloadedApps()
		{
			// save the current QAT state into our QAT Data Structures
			QATUtil.SaveCurrentQATStates();
			
			QATUtil.UpdateQATItemsForUnloadedApps();
			// now take those back and push out to QAT Source
			QATUtil.UpdateCurrentQATUsingInternalSource();
		}

		private bool UpdatePanelItemsVisibility(RibbonPanel panel)
		{
			// Update items in the tab.
			RibbonItemCollection rowPanels = FlowRibbonPanel.PanelItems(panel);
			// The panel's visibility is set to whether any of its items remain visible.
			bool visibility = FindAndUpdateCmdVisiblity(rowPanels, true);

			// Then update tab visility.
			panel.IsVisible = visibility;

			return visibility;
		}

		private bool FindAndUpdateCmdVisiblity(
			RibbonItemCollection items,
			bool bMakeVisible)
		{
			return FindAndUpdateCmdVisiblity(items, bMakeVisible, false);
		}

		private bool FindAndUpdateCmdVisiblity(
			RibbonItemCollection items,
			bool bMakeVisible,
			bool isQat)
		{
			bool bHasVisibleItems = false;
			IRibbonMessages commandHandler = ContentUtil.RibbonMessageHandler;

			foreach (RibbonItem item in items)
			{
				if (item is RibbonRowPanel)
				{
					// need to step through row panels, as well.....
					RibbonRowPanel rowPanel = (RibbonRowPanel)item;
					RibbonItemCollection rowItems = rowPanel.Items;
					// if there are any visible cmds in the rowpanel
					// mark rowpanel as visible
					bool bShowRowPanel = FindAndUpdateCmdVisiblity(
						rowItems, bMakeVisible, isQat);

					bHasVisibleItems |= bShowRowPanel;
				}
				else if (!(item is InvFlowRibbonCombo) && !(item is InvFlowRibbonGallery))
				{
					#region split button
					if (item is InvFlowRibbonSplitButton)
					{

						// If all the list items are hidden, the split button should be hidden.
						InvFlowRibbonSplitButton fsplitButton = (InvFlowRibbonSplitButton)item;
						bool splitButtonVisible = false;

						foreach (object o in fsplitButton.Items)
						{
							if (o is RibbonItem)
							{
								RibbonItem ritem = o as RibbonItem;
								string UID = GlobalCommandHandler.TranslateCommandId(ritem.Id);
								bool isVisible = commandHandler.ShouldDisplayAddInItem(UID);
								// Hiding is always applied, but an item is made visible again only
								// when bMakeVisible is set; the same rule holds for the menu and
								// button branches below.
								if (!isVisible || bMakeVisible)
								{
									ritem.IsVisible = isVisible;
								}
								splitButtonVisible |= isVisible;
							}
						}
						if (!splitButtonVisible || bMakeVisible)
						{
							fsplitButton.IsVisible = splitButtonVisible;
						}
						bHasVisibleItems |= splitButtonVisible;
					}
					#endregion split button
					#region Application menu button
					else if (item is InvApplicationMenuItem)
					{
						// If all the list items are hidden, the button should be hidden.
						InvApplicationMenuItem menuitem = item as InvApplicationMenuItem;
						bool isItemVisible = item.IsVisible;

						if (menuitem.HasItems)
						{
							isItemVisible = FindAndUpdateCmdVisiblity(
								menuitem.Items, bMakeVisible, isQat);
						}
						else
						{
							string UID = GlobalCommandHandler.TranslateCommandId(item.Id);
							isItemVisible = commandHandler.ShouldDisplayAddInItem(UID);
						}
						// A forced-off menu item stays hidden even when its command would be
						// displayed, though it still counts toward bHasVisibleItems.
						if (InvControls.GetForcedOff(menuitem))
						{
							// always reset the item visibility if it is forced off
							item.IsVisible = false;
						}
						else if (!isItemVisible || bMakeVisible)
						{
							item.IsVisible = isItemVisible;
						}
						bHasVisibleItems |= isItemVisible;
					}
					#endregion application menu
					#region Regular button
					else if (item is InvFlowRibbonButton)
					{
						string UID = GlobalCommandHandler.TranslateCommandId(item.Id);
						bool isItemVisible = commandHandler.ShouldDisplayAddInItem(UID);
						// Special treatment for QAT
						// in QAT, we remove any items that is invisible
						// it will cause issue if we set it to invisible
						// and the Add Ins just get loaded up and needs
						// to update the UI - then it gets messed up
						// so we always remove these items, never just 
						// hide them
						// this could be improved in the future, but
						// currently we have to live with this
						if (isQat && !isItemVisible)
						{
							m_removeItemsFromQat.Add(item);
						}
						else
						{
							if (!isItemVisible || bMakeVisible)
							{
								item.IsVisible = isItemVisible;
							}						
						bHasVisibleItems |= isItemVisible;
						}
					}
					#endregion regular button
				}
			}

			// remove any items which are added from addins
			// in the QAT - and refresh them
			// if we don't do this, they will get removed from the
			// QAT by the addins - never a good idea to mess
			// with addins libraries while unloading
			if (isQat && m_removeItemsFromQat.Count > 0)
			{
				foreach (RibbonItem item in m_removeItemsFromQat)
				{
					// retrieve current saved QAT state as a Data Source
					QuickAccessToolBarSource qatSrc = null;
					foreach (string nFileId in QATUtil.QATSources.Keys)
					{
						qatSrc = QATUtil.QATSources[nFileId];
						QATUtil.RemoveQatItem(item, qatSrc);
						// don't think we need to add to QAT
						// since items are being removed anyway
					}
					qatSrc = ComponentManager.QuickAccessToolBar;
					// update the current qat, since it may not be part of the
					// list of saved qat states
					QATUtil.RemoveQatItem(item, qatSrc);
				}
				// The shared removal list is cleared here so the next call starts empty; a nested
				// call with isQat set empties it before the outer call sees it.
				m_removeItemsFromQat.Clear();
			}
			return bHasVisibleItems;
		}

		// return bool shows if there is visible item found inside the collection
		public bool FindAndUpdateCmd(RibbonItemCollection items, bool maintainHiddenItems)
		{
			bool bVisibilityChanged;
			return FindAndUpdateCmd(items, maintainHiddenItems, out bVisibilityChanged);
		}

		public bool FindAndUpdateCmd(RibbonItemCollection items, bool maintainHiddenItems, out bool bVisibilityChanged)
		{
			return FindAndUpdateCmd(items, maintainHiddenItems, out bVisibilityChanged, false);
		}

		bool FindAndUpdateCmd(
				RibbonItemCollection items, bool maintainHiddenItems,
				out bool bVisibilityChanged, bool bFirstTime)
		{
			bool bHasVisibleItems = false;
			bVisibilityChanged = false;
			foreach (RibbonItem item in items)
			{
				// When maintainHiddenItems is set, items that are already hidden are skipped
				// entirely and never re-evaluated.
				if (!maintainHiddenItems || item.IsVisible)
				{
					// quickly save state for use later to see if a visibility change
					// occurs
					bool bItemAvailable = InvControls.GetItemAvailable(item);

					if (item is RibbonRowPanel)
					{
						// need to step through row panels, as well.....
						RibbonRowPanel rowPanel = (RibbonRowPanel)item;
						RibbonItemCollection rowItems = rowPanel.Items;
						// if there are any visible cmds in the rowpanel
						// mark rowpanel as visible
						bool bRowPanelVisibilityChanged = false;
						// Row panels recurse without the first-time flag, so nested items are
						// always updated as if bFirstTime were false.
						bHasVisibleItems |= FindAndUpdateCmd(rowItems, maintainHiddenItems,
							out bRowPanelVisibilityChanged);
						bVisibilityChanged = bVisibilityChanged | bRowPanelVisibilityChanged;
					}
					else
					{
						#region Combos
						if (item is InvFlowRibbonComboBox)
						{
							UpdateRibbonCombo((InvFlowRibbonComboBox)item, maintainHiddenItems);
						}
						#endregion

						#region Gallery controls

						// for now put this here since its easier to wrap already-wrapped code
						// BUT it might make more sense to separate this into an ...extension
						// inside the fRibCombo
						else if (item is InvFlowRibbonGallery)
						{
							IInvFlowRibbonUpdateUI iupdate = item as IInvFlowRibbonUpdateUI;
							if (iupdate != null)
							{
								// are we supposed to keep hidden items?
								// if we are, then only update those items that are
								// currently visible
								bVisibilityChanged = bVisibilityChanged | iupdate.DoUpdate(maintainHiddenItems, bFirstTime);
							}
						}
						#endregion

						#region Buttons
						else if (item is RibbonListButton)
						{
							IInvFlowRibbonUpdateUI iupdate = item as IInvFlowRibbonUpdateUI;
							if (iupdate != null)
							{
								// are we supposed to keep hidden items?
								// if we are, then only update those items that are
								// currently visible
								bVisibilityChanged = bVisibilityChanged | iupdate.DoUpdate(maintainHiddenItems, bFirstTime);
							}
							else
							{
								bVisibilityChanged = bVisibilityChanged | UpdateUIUtil.DoUpdateUI((RibbonListButton)item, maintainHiddenItems, bFirstTime);
							}
						}
						#endregion

						#region Separators
						else if (item is RibbonSeparator && !FlowRibbonPanelSource.IsFlowPlaceHolder(item))
						{
							// ribbon separators don't need to be updated
							// except for maintaining internal visibility
							// it was done once upon loading ribbon, so it is safe
							// to not to do any update in this case
							item.IsVisible = bHasVisibleItems;
							InvControls.SetItemAvailable(item, item.IsVisible);
						}
						#endregion

						#region Default
						else
						{
							// we want to not set the visiblity of these items
							// so receive feedback and don't act on it
							int itemVisible = maintainHiddenItems ? kNoVisibilityChange : 2;
							UpdateUIUtil.UpdateItem(item, ref itemVisible);
						}
						#endregion Default
						if (item is IFlowRibbonItem)
						{
							// only set it to visible if it has not been set yet
							// don't set it back to false if it has been set to true
							bool bCurrentItemAvailable = InvControls.GetItemAvailable(item);

							// Once one available item has been found the flag stays true; panel
							// breaks never count as available.
							if (!bHasVisibleItems)
							{
								// don't count separator and panel break items
								if (bCurrentItemAvailable &&
									!(item is RibbonPanelBreak))
								{
									bHasVisibleItems = true;
								}
							}

							// only set it to visible if it has not been set yet
							// don't set it back to false if it has been set yet
							// RibbonItem ref "item" won't have it set properly
							// even when SetItemAvailable has been call - don't know why
							if (item is IFlowRibbonItem && !bVisibilityChanged && bItemAvailable != bCurrentItemAvailable)
							{
								bVisibilityChanged = true;
							}
						}
					}
				}
			}
			// Separators are trimmed after every item has been updated, because they depend on
			// what became visible.
			UpdateUIUtil.TrimSeparators(items);

			return bHasVisibleItems;
		}

		private bool ItemAvailable(RibbonItem item)
		{
			if (item is IFlowRibbonItem)
			{
				return InvControls.GetItemAvailable(item);
			}
			return item.IsVisible;
		}

		public void UpdateRibbonMenuItem(RibbonMenuItem menuItem)
		{
			// If all the list items are hidden, the split button should be hidden.

			int itemVisible = 0;
			// A menu item without children is updated directly; 0 is passed because hidden items
			// do not need to be kept.
			if (!menuItem.HasItems)
			{
				// use zero since there is no need to maintain hidden items
				UpdateUIUtil.UpdateItem(menuItem, ref itemVisible);
				return;
			}

			bool splitButtonVisible = false;

			foreach (RibbonItem ritem in menuItem.Items)
			{
				if (ritem is RibbonMenuItem)
				{
					UpdateRibbonMenuItem(ritem as RibbonMenuItem);
				}
				else
				{
					// use zero since there is no need to maintain hidden items
					itemVisible = 0;
					UpdateUIUtil.UpdateItem(ritem, ref itemVisible);
				}
				if (!splitButtonVisible && !(ritem is RibbonSeparator))
				{
					if (ritem.IsVisible && ritem.IsEnabled)
					{
						splitButtonVisible = true;
					}
				}
			}
			UpdateUIUtil.TrimSeparators(menuItem.Items);

			menuItem.IsEnabled = splitButtonVisible;
		}
		// want to force a combo update
		public void UpdateRibbonComboBox(InvFlowRibbonComboBox combo)
		{
			UpdateRibbonCombo(combo, false);
		}

		/// <summary>
		/// First Updates combo Status - On/Off
		/// Then, if itemData is needed, updates items and current selection
		/// </summary>
		/// <param name="combo"></param>
		private void UpdateRibbonCombo(InvFlowRibbonComboBox combo,
			bool maintainHiddenItems)
		{
			UpdateRibbonComboStatus(combo, maintainHiddenItems);

			// Item lists are refilled only while UpdateItemData is true, which the idle pass sets
			// for its own duration; a forced update at any other time changes only the enabled
			// state.
			if (UpdateItemData)
			{
				UpdateItemsForRibbonCombo(combo);
			}

		}

		private void UpdateRibbonComboStatus(InvFlowRibbonComboBox combo, bool bMaintainHiddenItems)
		{
			bool bHideWhenNotApplicable = false;
			// This value is overwritten by IsCommandEnabled's out parameter; only the returned
			// value is checked against kNoVisibilityChange.
			int itemAvailable = bMaintainHiddenItems ? kNoVisibilityChange : 2 ; 
			// "hidden" state is system wide (and dynamic) 
			// "enabled" is internal to the flow
			bool enabled = ContentUtil.RibbonMessageHandler.IsCommandEnabled(
				combo.Id,out bHideWhenNotApplicable, out itemAvailable);

			if ((combo.IsEnabled != enabled))
			{
				combo.IsEnabled = enabled;
				// A combo that becomes disabled and has a non-empty label drops its selection (-1)
				// and shows the label instead.
				if (!combo.IsEnabled 
					&& combo.ShowLabel && !string.IsNullOrEmpty(combo.Label))
				{
					// reset and display the label when a combo gets disabled
					combo.SetCurSel(-1);
					combo.ShowLabelItem();
				}
			}
			// set internal flag
			if (itemAvailable != kNoVisibilityChange)
			{
				// only set the IsVisible here, don't set the IsEnabled
				// set the IsEnabled when needed to update the UI
				InvControls.SetItemAvailable(combo, itemAvailable == kVisible);
			}
		}

		private void UpdateItemsForRibbonCombo(InvFlowRibbonComboBox combo)
		{
			//Skip the update for the font color combo as it doesn't maintain list items
			if (combo is InvFlowRibbonFontColorCombo)
			{
				return;
			}
			bool comboNeedsUpdate = ContentUtil.RibbonMessageHandler.RibbonComboNeedsUpdate(combo.Id);

			// Since we just created the line combo, we need to
			// update the combo, due we have not marked it when
			// we did the initialization on ribbon tab
			if (!comboNeedsUpdate && !(combo is InvFlowRibbonSketchLineCombo))
			{
				// cheapo way out - we don't need itemData
				return;
			}

			// by definition all of these have enabled controls
			combo.IsUpdating = true;
			// The label item is removed before the rebuild and is added back below only if nothing
			// ends up selected.
			combo.Items.Remove(combo.LabelItem);

			// hacked solution 
			// line type, layer and color have more detail information 
			// so we need to update them differently..
			if (combo is InvFlowRibbonSketchLineCombo)
			{
				UpdateItemsForLineCombo(combo as InvFlowRibbonSketchLineCombo);
			}
			else if (combo is InvFlowRibbonLayerCombo)
			{
				UpdateItemsForLayerCombo(combo as InvFlowRibbonLayerCombo);
			}
			else if (combo is InvFlowRibbonColorCombo)
			{
				UpdateItemsForColorCombo(combo as InvFlowRibbonColorCombo);
			}
			else if (combo is InvFlowRibbonLightingStyleCombo)
			{
				UpdateItemsForLightingStyleCombo(combo as InvFlowRibbonLightingStyleCombo);
			}
			else if ((combo is InvFlowRibbonImageCombo))
			{
				UpdateItemsForImageCombo(combo as InvFlowRibbonImageCombo);
			}
			else if (combo != null)
			{
				UpdateItemsForRibbonComboBox(combo);
			}

			// Add "Label" item, if needed, and select it.
			if (combo.Current == null && combo.ShowLabel)
			{
				combo.ShowLabelItem();
			}
			combo.IsUpdating = false;
		}

		private void UpdateItemsForLineCombo(InvFlowRibbonSketchLineCombo combo)
		{
			// Sketch combos are initialised once for the whole lifetime of this helper, on the
			// first line combo update.
			if (!kbSketchComboInitialized)
			{
				ContentUtil.RibbonMessageHandler.OnInitializeSketchCombos();
				kbSketchComboInitialized = true;
			}

			bool comboNeedsUpdate = true;
			int listIndex = -1;
			bool comboNeedsSelection = false;
			string [] itemStrings = null;
			System.IntPtr[] itemBitmapHandles = null;

			ContentUtil.RibbonMessageHandler.UpdateRibbonLineComboUI(combo.Id, 
				out comboNeedsUpdate,out comboNeedsSelection,
				out itemStrings, out itemBitmapHandles, out listIndex);

			// some combos don't need to be updated, usually they are
			// position list boxes ...
			// let's not waste the nice coding, equip our combos
			// to decide to update or not
			if (comboNeedsUpdate)
			{
				combo.Items.Clear();

				int count = 0;
				foreach (string item in itemStrings)
				{
					InvFlowRibbonComboBoxItem menuItem = new InvFlowRibbonComboBoxItem();
					if (itemBitmapHandles != null)
					{
						// The bitmap is copied into a BitmapSource before the GDI handle is
						// deleted; swapping these two calls would read a handle that has already
						// been freed.
						menuItem.Image = itemBitmapHandles[count].GetBitmapSourceFromHBitmap();
						itemBitmapHandles[count].DeleteGdiObject();
					}
					menuItem.Name = item;
					menuItem.Id = combo.ItemUID;
					InvFlowRibbonUtil.InitializeButton(menuItem);

					combo.Items.Add(menuItem);
					// The index advances for every name, so handle n always belongs to string n
					// even when the handle array is null.
					++count; // increment for each anyway, in case there are no handles for items.
				}

				// Update the selected object.
				combo.SetCurSel(listIndex);
			}
			if (comboNeedsSelection)
			{
				combo.SetCurSel(listIndex);
			}

		}

		private void UpdateItemsForLayerCombo(InvFlowRibbonLayerCombo combo)
		{
			bool comboNeedsUpdate = false;
			int listIndex = -1;
			int activeLayerIndex = -1;
			string[] layerNames = null;
			bool[] layerVisible = null;
			System.Windows.Media.Color[] layerColors = null;
			bool[] realLayer = null;
			System.IntPtr[] layerBitmapHandles = null;

			ContentUtil.RibbonMessageHandler.UpdateRibbonLayerComboUI(combo.Id,
				out comboNeedsUpdate,out listIndex,
				out layerVisible, out layerColors,
				out layerNames, out realLayer, out activeLayerIndex);

			// some combos don't need to be updated, usually they are
			// position list boxes ...
			// let's not waste the nice coding, equip our combos
			// to decide to update or not
			if (comboNeedsUpdate)
			{
				combo.Items.Clear();

				int count = 0;
				foreach (string item in layerNames)
				{
					InvFlowRibbonLayerComboItem menuItem = new InvFlowRibbonLayerComboItem();
					menuItem.IsLayerVisible = layerVisible[count];
					menuItem.LayerColor = layerColors[count].ToString();
					menuItem.IsRealLayer = realLayer[count];
					if (layerBitmapHandles != null)
					{
						menuItem.Image = layerBitmapHandles[count].GetBitmapSourceFromHBitmap();
						// Each handle is converted to a WPF image and then released right away, so
						// a handle must never be used again after this call.
						layerBitmapHandles[count].DeleteGdiObject();
					}
					menuItem.Name = item;
					menuItem.Id = combo.ItemUID;
					InvFlowRibbonUtil.InitializeButton(menuItem);

					combo.Items.Add(menuItem);
					count++;  // increment for each anyway, in case there are no handles for items.
				}

				// Update the selected object.
				combo.SetCurSel(activeLayerIndex);
			}

		}
		private void UpdateItemsForImageCombo(InvFlowRibbonImageCombo combo)
		{
			UpdateItemsForImageCombo(combo, false); 
		}
		private void UpdateItemsForImageCombo(InvFlowRibbonImageCombo combo, bool useComboImage)
		{
			bool comboNeedsUpdate = true;
			int count = ((InvFlowRibbonImageCombo)combo).Items.Count;
			int listIndex = combo.Items.IndexOf(((InvFlowRibbonImageCombo)combo).Current);
			string toolTip = "";
			System.IntPtr bmpHandle = IntPtr.Zero;
			string[] itemNames = new string[((InvFlowRibbonImageCombo)combo).Items.Count];
			int i = 0;
			foreach (RibbonItem rribItem in ((InvFlowRibbonImageCombo)combo).Items)
			{
				itemNames[i++] = rribItem.Name;
			}
			ContentUtil.RibbonMessageHandler.UpdateRibbonComboUI(combo.Id,
				out comboNeedsUpdate, out count, out itemNames,
				out bmpHandle, out listIndex, out toolTip);

			// some combos don't need to be updated, usually they are
			// position list boxes ...
			// let's not waste the nice coding, equip our combos
			// to decide to update or not
			if (comboNeedsUpdate)
			{
				((InvFlowRibbonImageCombo)combo).Items.Clear();

				// Get the one image.
				System.Windows.Media.Imaging.BitmapSource image = bmpHandle.GetBitmapSourceFromHBitmap();
				// The single shared image is built before the handle is released, and every item
				// below reuses that one BitmapSource.
				bmpHandle.DeleteGdiObject();

				// With only one image, I will just give each item the same image.
				int countIndex = 0;
				foreach (string item in itemNames)
				{
					InvFlowRibbonComboBoxItem menuItem = new InvFlowRibbonComboBoxItem();
					// The image id is only copied from the combo when the combo carries
					// an image id; otherwise the shared bitmap is used.
					if (useComboImage && 
						!string.IsNullOrEmpty(InvControls.GetImageId(combo)))
					{
						// copy the image Id
						InvControls.SetImageId(menuItem, InvControls.GetImageId(combo));
						menuItem.Image = InvFlowRibbonUtil.Image(menuItem, false) as ImageSource;
					}
					else
					{
						menuItem.Image = image;
					}
					menuItem.Name = item;
					menuItem.Id = combo.ItemUID;
					InvFlowRibbonUtil.InitializeButton(menuItem);

					((InvFlowRibbonComboBox)combo).Items.Add(menuItem);
					countIndex++;  // increment for each anyway, in case there are no handles for items.
				}

				// Update the selected object.
				((InvFlowRibbonComboBox)combo).SetCurSel(listIndex);
				if (!string.IsNullOrWhiteSpace(toolTip))
				{
					combo.ToolTip = toolTip;
				}
			}
		}

		private void UpdateItemsForLightingStyleCombo(InvFlowRibbonLightingStyleCombo combo)
		{
			UpdateItemsForImageCombo((InvFlowRibbonImageCombo)combo, true);
		}

		private void UpdateItemsForColorCombo(InvFlowRibbonColorCombo combo)
		{
			string[] itemNames = null;
			InvColorAttribute[] itemAttributes = null;
			int listIndex = -1;
			string itemUID = combo.ItemUID;
			bool comboNeedsUpdate = true;
			string toolTip = "";

			ContentUtil.RibbonMessageHandler.UpdateRibbonColorComboUI(combo.Id,
				out comboNeedsUpdate, out itemNames, out itemAttributes, out listIndex, out toolTip);

			// Build the list.

			combo.Items.Clear();
			int nindex = 0;
			if (itemNames != null)
			{
				foreach (string item in itemNames)
				{
					InvFlowRibbonColorComboItem menuItem = new InvFlowRibbonColorComboItem();
					// itemAttributes is read by the same index as itemNames, so it must be at
					// least as long as itemNames whenever names are returned.
					InvColorAttribute itemColor = itemAttributes[nindex];
					menuItem.IsColor = itemColor.bIsColor;
					menuItem.AmbientColor = itemColor.Ambient;
					menuItem.DiffuseColor = itemColor.Diffuse;
					menuItem.EmissiveColor = itemColor.Emissive;
					menuItem.SpecularColor = itemColor.Specular;
					menuItem.SpecularPower = itemColor.nShiny;
					menuItem.Opacity = itemColor.fOpacity;
					menuItem.TextureFile = itemColor.strTextureFile;
					// Any opacity under 1 marks the entry as clear, so 0.5 gives a clear item and
					// 1.0 does not.
					menuItem.IsClear = itemColor.fOpacity < 1;
					++nindex;
					menuItem.Name = item;
					menuItem.Text = item;
					menuItem.Id = itemUID;
					InvFlowRibbonUtil.InitializeButton(menuItem);

					combo.Items.Add(menuItem);
				}
			}

			combo.SetCurSel(listIndex);
			// A blank tooltip falls back to the combo's own text, so the tooltip is always set to
			// something.
			if (string.IsNullOrWhiteSpace(toolTip))
			{
				toolTip = combo.Text;
			}
			combo.ToolTip = toolTip;
		}

		private void UpdateItemsForRibbonComboBox(InvFlowRibbonComboBox combo)
		{
			bool comboNeedsUpdate = true;
			int count = combo.Items.Count;
			int listIndex = combo.Items.IndexOf(combo.Current);
			string toolTip = "";
			System.IntPtr bmpHandle = IntPtr.Zero;
			string[] itemNames = new string[combo.Items.Count];
			int i = 0;
			foreach (RibbonItem rribItem in combo.Items)
			{
				itemNames[i++] = rribItem.Name;
			}
			ContentUtil.RibbonMessageHandler.UpdateRibbonComboUI(combo.Id,
					out comboNeedsUpdate, out count, out itemNames,
					out bmpHandle, out listIndex, out toolTip);
			// some combos don't need to be updated, usually they are
			// position list boxes ...
			// let's not waste the nice coding, equip our combos
			// to decide to update or not
			if (comboNeedsUpdate)
			{
				combo.Items.Clear();

				int countIndex = 0;
				foreach (string item in itemNames)
				{
					InvFlowRibbonComboBoxItem menuItem = new InvFlowRibbonComboBoxItem();
					menuItem.Name = item;
					menuItem.Id = combo.ItemUID;
					InvFlowRibbonUtil.InitializeButton(menuItem);

					combo.Items.Add(menuItem);
					countIndex++;  // increment for each anyway, in case there are no handles for items.
				}

				// Update the selected object.
				combo.SetCurSel(listIndex);
				if (string.IsNullOrWhiteSpace(toolTip))
				{
					toolTip = combo.Text;
				}
				combo.ToolTip = toolTip;
			}
		}
		#endregion
	}

}
