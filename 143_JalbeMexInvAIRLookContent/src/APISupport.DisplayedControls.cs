namespace JalbeMex.InvAIRLookContent
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Resources;
	using System.Collections.Generic;
	using System.Windows.Media;

	using JalbeMex.InvAIRLookResources;
	using Autodesk.Ribbon.FlowRibbon;
	using Autodesk.Windows;
	using Autodesk.Windows.ToolBars;


	// APISupport allows the API to update how controls are displayed in the ribbon, the QAT and the help menu
	//
	public partial class APISupport
	{
		/// <summary>
		/// APIUpdateDisplayedControl allows for initializing or updating how controls are displayed in the ribbon
		/// This method to be used to updating an exisitng control
		/// </summary>
		/// <param name="strRibbonId">The ribbon that contains the control</param>
		/// <param name="strCommandId">The indentifier of the command associated with the control to be modified</param>
		/// <param name="strDisplayedControl">The identifier of the control to be displayed</param>
		/// <param name="bIsBuildin">The ribbon item isn't defined by user ribbon definition file. </param>
		/// <param name="strButtonText">The text shown on the overflow lists for the base 2001 mode</param>
		/// <param name="strTooltip">The text shown with the tooltip for the base 2001 mode</param>
		/// <param name="strDescription">The text shown in the extended 2001 mode</param>
		/// <param name="hImage">The image to use for the AIR 2009 icon</param>
		/// <param name="hLargeImage">The image to use for the AIR 2009 large icon</param>
		/// <returns>true if successful, false if unsuccessful</returns>
		public bool UpdateDisplayedControl(string strRibbonId, string strTabId, string strPanelId, string strCommandId, string strDisplayedControl, bool bIsBuildin, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage)
		{
			// A null or empty ribbon id selects the application menu; a ribbon id with a null or
			// empty tab id selects that ribbon's QAT; otherwise the item is looked up in the given
			// tab and panel.
			if (string.IsNullOrEmpty(strRibbonId))
			{
				// ApplicationMenu
				InvApplicationMenuItem standardMenuItem = null;
				ApplicationMenu appMenu = ComponentManager.ApplicationMenu;

				foreach (RibbonItem item in appMenu.MenuContent.Items)
				{
					if (string.Compare(GetControlId(item), strCommandId) == 0)
					{
						standardMenuItem = item as InvApplicationMenuItem;
						break;
					}
				}

				// Only an application menu item with children that is either split or API-created
				// is changed; any other match, or no match, falls through to return false.
				if ((standardMenuItem != null) && standardMenuItem.HasItems && (InvControls.GetIsAPICreated(standardMenuItem) || standardMenuItem.IsSplit))
				{
					// Text is always shown and the large image is always used for application menu
					// items.
					if (!SetRibbonItemCommonProperties(standardMenuItem, strDisplayedControl, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, true))
						return false;
					return true;
				}
			}
			else
			{
				InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);

				if (ribbon == null)
					return false;

				InvFlowRibbonSplitButton standardSplitButton = null;
				InvFlowRibbonChecklistButton standardChecklistButton = null;
				InvFlowRibbonButton standardButton = null;

				if (string.IsNullOrEmpty(strTabId))
				{
					// QAT

					QuickAccessToolBarSource qatSource = QATUtil.GetQatSource(strRibbonId);
					RibbonItemCollection qatItems = qatSource.Items;

					foreach (RibbonItem item in qatItems)
					{
						if (string.Compare(GetControlId(item), strCommandId) == 0)
						{
							// All three casts are tried on the same item; at most one of the
							// split, checklist and plain branches below acts, checked in that
							// order.
							standardSplitButton = item as InvFlowRibbonSplitButton;
							standardChecklistButton = item as InvFlowRibbonChecklistButton;
							standardButton = item as InvFlowRibbonButton;
							break;
						}
					}
				}
				else
				{
					RibbonTab tab = ribbon.FindTab(strTabId);

					if (tab == null)
						return false;

					RibbonPanel panel = tab.FindPanel(strPanelId);

					if (panel == null)
						return false;

					// The flow enumerator is used rather than panel.Items so that the search
					// covers the items the panel presents in its flow layout.
					RibbonItemEnumerator rie = FlowRibbonPanel.GetFlowItemEnumerator(panel);
					rie.Reset();

					while (rie.MoveNext())
					{
						RibbonItem item = rie.Current;

						if (string.Compare(GetControlId(item), strCommandId) == 0)
						{
							standardSplitButton = item as InvFlowRibbonSplitButton;
							standardChecklistButton = item as InvFlowRibbonChecklistButton;
							standardButton = item as InvFlowRibbonButton;
							break;
						}
					}
				}

				if (standardSplitButton != null)
				{
					if (standardSplitButton.IsSplit)
					{
						// A synchronized split button shows its current child, so the displayed
						// control is changed by selecting the matching child rather than by
						// copying properties onto the button.
						if (standardSplitButton.IsSynchronizedWithCurrentItem)
						{
							// get the displayed item
							RibbonItem item = null;

							foreach (RibbonItem ribbonItem in standardSplitButton.Items)
							{
								if (string.Compare(GetControlId(ribbonItem), strDisplayedControl) == 0)
								{
									item = ribbonItem;
									break;
								}
							}

							// A missing or disabled child is refused, leaving the current item
							// unchanged.
							if ((item == null) || (!item.IsEnabled))
								return false;

							standardSplitButton.Current = item;
						}
						else
						{
							// The existing text visibility and size of the button are kept when
							// its displayed properties are replaced.
							if (!SetRibbonItemCommonProperties(standardSplitButton, strDisplayedControl, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, standardSplitButton.ShowText, standardSplitButton.Size == RibbonItemSize.Large))
								return false;
						}
					}
					else if (InvControls.GetIsAPICreated(standardSplitButton))
					{
						if (standardSplitButton.IsSynchronizedWithCurrentItem)
						{
							// get the displayed item
							RibbonItem item = null;
							foreach (RibbonItem ribbonItem in standardSplitButton.Items)
							{
								if (string.Compare(GetControlId(ribbonItem), strDisplayedControl) == 0)
								{
									item = ribbonItem;
									break;
								}
							}

							if ((item == null) || (!item.IsEnabled))
								return false;

							standardSplitButton.Current = item;
						}
						else
						{
							if (!SetRibbonItemCommonProperties(standardSplitButton, strDisplayedControl, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, standardSplitButton.ShowText, standardSplitButton.Size == RibbonItemSize.Large))
								return false;
						}
					}
					else
						return false;
					return true;
				}

				if (standardChecklistButton != null)
				{
					if (!SetRibbonItemCommonProperties(standardChecklistButton, strDisplayedControl, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, standardChecklistButton.ShowText, standardChecklistButton.Size == RibbonItemSize.Large))
						return false;
					return true;
				}

				if (standardButton != null)
				{
					if (!SetRibbonItemCommonProperties(standardButton, strDisplayedControl, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, standardButton.ShowText, standardButton.Size == RibbonItemSize.Large))
						return false;
					return true;
				}
			}

			// Reached when no matching item is found or the match is not one of the handled types.
			return false;
		}

		/// <summary>
		/// UpdateDisplayedControlWithDef is used by RibbonTab class during definition parsing so RibbonButton structures don't have to maintain the QAT and panel locations
		/// The method will create the item from the indicated definition and use it to update the display of the the control(s) indicated.
		/// </summary>
		/// <param name="strRibbonId">The ribbon that contains the control</param>
		/// <param name="strCommandId">The indentifier of the command associated with the control to be modified</param>
		/// <param name="strDisplayedControl">The identifier of the control to be displayed</param>
		/// <param name="bIsBuildin">The ribbon item isn't defined by user ribbon definition file. </param>
		/// <param name="sRibbonForDef">The identifier of the parent ribbon for the user definition control</param>
		/// <param name="sTabForDef">The identifier of the parent tab for the user definition control</param>
		/// <param name="sPanelForDef">The identifier of the parent panel for the user definition control</param>
		/// <param name="sParentCmdForDef">The identifier of the parent menu/split button for the user definition control</param>
		/// <returns>true if successful, false if unsuccessful</returns>
		public bool UpdateDisplayedControlWithDef(string strRibbonId, string strTabId, string strPanelId, string strCommandId, string strDisplayedControl, bool bIsBuildin, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef)
		{
			// The definition is the displayed control looked up under its own ribbon, tab, panel
			// and parent command, which may differ from where the control being updated lives.
			RibbonItem def = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strDisplayedControl);

			if (def == null)
				return false;

			// s_ControlUsedForCreate holds the definition item only for the length of the
			// UpdateDisplayedControl call and is cleared straight after, so the callee can read it
			// while the text, tooltip, description and images passed in are empty. If the call
			// throws, the field is not cleared.
			s_ControlUsedForCreate = def;

			string buttonText = "";
			string tooltip = "";
			string description = "";

			bool bReturn = UpdateDisplayedControl(strRibbonId, strTabId, strPanelId, strCommandId, strDisplayedControl, bIsBuildin,
				buttonText, tooltip, description, IntPtr.Zero, IntPtr.Zero);

			s_ControlUsedForCreate = null;
			return bReturn;
		}

		/// <summary>
		/// UpdateDisplayedControlWithHelpDef is used in similar fashion as UpdateDisplayedControlWithDef when the parent command item is in the HelpPane
		/// The method will create the item from the indicated definition and use it to update the display of the the control(s) indicated.
		/// </summary>
		/// <param name="strRibbonId">The ribbon that contains the control</param>
		/// <param name="strCommandId">The indentifier of the command associated with the control to be modified</param>
		/// <param name="strDisplayedControl">The identifier of the control to be displayed</param>
		/// <param name="bIsBuildin">The ribbon item isn't defined by user ribbon definition file. </param>
		/// <param name="sParentCmdForDef">The identifier of the parent menu/split button in HelpPane for the user definition control</param>
		/// <returns>true if successful, false if unsuccessful</returns>
		public bool UpdateDisplayedControlWithHelpDef(string strRibbonId, string strTabId, string strPanelId, string strCommandId, string strDisplayedControl, bool bIsBuildin, string sParentCmdForDef)
		{
			RibbonItem def = GetHelpCommandItem(sParentCmdForDef, strDisplayedControl);

			if (def == null)
				return false;

			// Same set-call-clear order as UpdateDisplayedControlWithDef, with the definition
			// taken from the help pane instead of a ribbon.
			s_ControlUsedForCreate = def;

			string buttonText = "";
			string tooltip = "";
			string description = "";

			bool bReturn = UpdateDisplayedControl(strRibbonId, strTabId, strPanelId, strCommandId, strDisplayedControl, bIsBuildin,
				buttonText, tooltip, description, IntPtr.Zero, IntPtr.Zero);

			s_ControlUsedForCreate = null;
			return bReturn;
		}

		/// <summary>
		/// GetHelpDisplayedControlInfo retrieves the text and tooltip of the child Help Command item in the HelpPane
		/// </summary>
		/// <param name="strCommandId">The identifier of the parent Help Command item</param>
		/// <param name="strDisplayedName">The text shown on the overflow lists for the base 2001 mode as return value</param>
		/// <param name="strTooltip">The text shown with the tooltip for the base 2001 mode as return value</param>
		/// <param name="strDescription">The text shown in the extended 2001 mode as return value</param>
		/// <returns>true if successful and the return values will be filled, false if unsuccessful</returns>
		public bool GetHelpDisplayedControlInfo(string strCommandId, ref string strDisplayedName, ref string strTooltip, ref string strDescription)
		{
			// These locals only receive values GetCommandControlItemInfo also fills; the caller
			// gets just the name, tooltip and description.
			bool bInSplitMode = false;
			bool bShowText = false;
			bool bSplitModeChangeable = false;
			bool bShowTextChangeable = false;
			bool bImageChangeable = false;

			int iCurrentWidth = -1;
			int iCurrentHeight = -1;

			FlowRibbonMenuItem standardMenuItem = null;

			RibbonItemCollection items = ComponentManager.HelpButton.Items;

			foreach (RibbonItem item in items)
			{
				if (string.Compare(GetControlId(item), strCommandId) == 0)
				{
					standardMenuItem = item as FlowRibbonMenuItem;
					break;
				}
			}

			// Only a help menu item with children has a displayed child to report.
			if ((standardMenuItem != null) && standardMenuItem.HasItems)
			{
				GetCommandControlItemInfo(standardMenuItem, ref strDisplayedName, ref bInSplitMode, ref bShowText, ref bSplitModeChangeable, ref bShowTextChangeable, ref bImageChangeable, ref strTooltip, ref strDescription, ref iCurrentWidth, ref iCurrentHeight);
				return true;
			}
			return false;
		}

		/// <summary>
		/// UpdateHelpDisplayedControl allows for initializing or updating how controls are displayed in the HelpPane
		/// </summary>
		/// <param name="strCommandId">The indentifier of the command associated with the control to be modified</param>
		/// <param name="strDisplayedControl">The identifier of the control to be displayed</param>
		/// <param name="bIsBuildin">The ribbon item isn't defined by user ribbon definition file. </param>
		/// <param name="strButtonText">The text shown on the overflow lists for the base 2001 mode</param>
		/// <param name="strTooltip">The text shown with the tooltip for the base 2001 mode</param>
		/// <param name="strDescription">The text shown in the extended 2001 mode</param>
		/// <param name="hImage">The image to use for the AIR 2009 icon</param>
		/// <param name="hLargeImage">The image to use for the AIR 2009 large icon</param>
		/// <returns>true if successful, false if unsuccessful</returns>
		public bool UpdateHelpDisplayedControl(string strCommandId, string strDisplayedControl, bool bIsBuildin, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage)
		{
			FlowRibbonMenuItem standardMenuItem = null;

			RibbonItemCollection items = ComponentManager.HelpButton.Items;

			foreach (RibbonItem item in items)
			{
				if (string.Compare(GetControlId(item), strCommandId) == 0)
				{
					standardMenuItem = item as FlowRibbonMenuItem;
					break;
				}
			}

			// Only API-created help menu items with children are changed.
			if ((standardMenuItem != null) && standardMenuItem.HasItems && InvControls.GetIsAPICreated(standardMenuItem))
			{
				// Help menu items always show text and never use the large image.
				if (!SetRibbonItemCommonProperties(standardMenuItem, strDisplayedControl, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, false))
					return false;
				return true;
			}

			return false;
		}

		/// <summary>
		/// UpdateHelpDisplayedControlWithDef is used by RibbonTab class when a child Help Command item needs to update the display of a standard control
		/// It does this by creating the control (FlowRibbonMenuItem only) from the user definition and then using the standard UpdateHelpDisplayedControl to make the change
		/// </summary>
		/// <param name="strCommandId">The indentifier of the command to be modified</param>
		/// <param name="strDisplayedControl">The identifier of the control to be displayed</param>
		/// <param name="bIsBuildin">The ribbon item isn't defined by user ribbon definition file. </param>
		/// <param name="sRibbonForDef">The identifier of the parent ribbon for the user definition control</param>
		/// <param name="sTabForDef">The identifier of the parent tab for the user definition control</param>
		/// <param name="sPanelForDef">The identifier of the parent panel for the user definition control</param>
		/// <param name="sParentCmdForDef">The identifier of the parent menu/split button for the user definition control</param>
		/// <returns>true if successful, false if unsuccessful</returns>
		/// <remarks>
		/// Since the call to UpdateHelpDisplayedControl does not support can split, can be text or image or panel identifiers,
		/// support for theses items is not supported on this path
		/// </remarks>
		public bool UpdateHelpDisplayedControlWithDef(string strCommandId, string strDisplayedControl, bool bIsBuildin, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef)
		{
			RibbonItem def = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strDisplayedControl);

			if (def == null)
				return false;

			// The definition item is shared through s_ControlUsedForCreate only during the
			// UpdateHelpDisplayedControl call and cleared afterwards.
			s_ControlUsedForCreate = def;

			string buttonText = "";
			string tooltip = "";
			string description = "";

			bool bReturn = UpdateHelpDisplayedControl(strCommandId, strDisplayedControl, bIsBuildin, buttonText, tooltip, description, IntPtr.Zero, IntPtr.Zero);

			s_ControlUsedForCreate = null;
			return bReturn;
		}

		/// <summary>
		/// UpdateHelpDisplayedControlWithHelpDef is used by RibbonTab class when a child Help Command need to update the display of a menu or split button
		/// It does this by creating one of the controls from the user definition and then using the standard UpdateHelpDisplayedControl to make the change
		/// </summary>
		/// <param name="strCommandId">The indentifier of the command to be modified</param>
		/// <param name="strDisplayedControl">The identifier of the control to be displayed</param>
		/// <param name="bIsBuildin">The ribbon item isn't defined by user ribbon definition file. </param>
		/// <param name="sParentCmdForDef">The identifier of the menu/split button in the HelpPane for the user definition control</param>
		/// <returns>true if successful, false if unsuccessful</returns>
		public bool UpdateHelpDisplayedControlWithHelpDef(string strCommandId, string strDisplayedControl, bool bIsBuildin, string sParentCmdForDef)
		{
			RibbonItem def = GetHelpCommandItem(sParentCmdForDef, strDisplayedControl);

			if (def == null)
				return false;

			// Same set-call-clear order as UpdateHelpDisplayedControlWithDef, with the definition
			// taken from the help pane.
			s_ControlUsedForCreate = def;

			string buttonText = "";
			string tooltip = "";
			string description = "";

			bool bReturn = UpdateHelpDisplayedControl(strCommandId, strDisplayedControl, bIsBuildin, buttonText, tooltip, description, IntPtr.Zero, IntPtr.Zero);

			s_ControlUsedForCreate = null;
			return bReturn;
		}

		/// <summary>
		/// GetRibbonComboListInfo retrieves the current List Index for a Ribbon Combo
		/// </summary>
		/// <param name="strComboName">The name of the combo</param>
		/// <param name="iListCount">The number of entries in the list as return value</param>
		/// <param name="iListIndex">The current selection in the list as return value</param>
		/// <returns>true if successful and the return values will be filled, false if unsuccessful</returns>
		public bool GetRibbonComboListInfo(string strComboName, ref int iListCount, ref int iListIndex)
		{
			InvFlowRibbonComboBox combo = null;

			foreach (FlowRibbonControl ribbon in FlowRibbonControl.Ribbons())
			{
				// The cast throws InvalidCastException if the first item found under this name is
				// not an InvFlowRibbonComboBox. The search stops at the first ribbon that has the
				// combo.
				combo = (InvFlowRibbonComboBox)ribbon.FindItem(strComboName, false);

				if (combo != null)
				{
					break;
				}
			}

			if (combo == null)
				return false;

			// Enabled ?
			RibbonMessageHandler.NotifyRibbonComboToUpdate();

			bool bStylesCombo = false;
			string[] entriesArray = null;
			int iColorIndex = -1;

			bool bEnabled = RibbonMessageHandler.IsCommandEnabled(strComboName, out bStylesCombo, out iColorIndex);

			// update the combo's enable state
			if (combo.IsEnabled != bEnabled)
			{
				combo.IsEnabled = bEnabled;
			}

			int iListTemp = 0;
			string strSelectedText = "";

			bool bReturn = true;

			// Each combo kind has its own update call; a combo of any other kind leaves iListIndex
			// and iListCount unchanged.
			if (combo is InvFlowRibbonColorCombo)
			{
				bool bChildVisible = false;
				InvColorAttribute[] colors = null;

				bReturn = RibbonMessageHandler.UpdateRibbonColorComboUI(strComboName, out bChildVisible, out entriesArray, out colors, out iListIndex, out strSelectedText);
			}
			else if (combo is InvFlowRibbonLayerCombo)
			{
				bool[] visibilityArray = null, lockArray = null;
				System.Windows.Media.Color[] colorArray = null;
				bool bChildVisible = false;

				bReturn = RibbonMessageHandler.UpdateRibbonLayerComboUI(strComboName, out bChildVisible, out iListTemp, out visibilityArray, out colorArray, out entriesArray, out lockArray, out iListIndex);
			}
			else if (combo is InvFlowRibbonSketchLineCombo)
			{
				bool bShowLineWeight = false;
				bool bChildVisible = false;
				IntPtr[] iconHandlesArray = null;

				bReturn = RibbonMessageHandler.UpdateRibbonLineComboUI(strComboName, out bChildVisible, out bShowLineWeight, out entriesArray, out iconHandlesArray, out iListIndex);
			}
			else if (combo is InvFlowRibbonImageCombo)
			{
				IntPtr iconsHandlesArray = IntPtr.Zero;
				bool bChildVisible = false;

				bReturn = RibbonMessageHandler.UpdateRibbonComboUI(strComboName, out bChildVisible, out iListTemp, out entriesArray, out iconsHandlesArray, out iListIndex, out strSelectedText);
			}

			// iListCount is set only when the update succeeded and returned entries; otherwise the
			// caller's value is kept. The method returns true whenever the combo was found, even
			// if the update call failed.
			if (bReturn)
			{
				if (entriesArray != null)
				{
					iListCount = entriesArray.Length;
				}
			}

			return true;
		}

		/// <summary>
		/// RemoveRibbonItem allows AIR 2009 ribbon controls to be removed from the UI (i.e Tab, Panel).
		/// TabId (or PanelId) uses the TabName (or PanelName) specified when the ribbon item was added with AddRibbonItem.
		///
		/// Buttons and other limited use controls used on the ribbon are not exposed as uniquely identifiable components and should not be used.
		/// </summary>
		/// <param name="strRibbonId">The ribbon to remove the control(s) from</param>
		/// <param name="strTabId">The control to remove</param>
		/// <param name="strPanelId">The panel identifier to remove (an optional parameter)</param>
		/// <returns>status (success or failure)</returns>
		public bool RemoveRibbonItem(string strRibbonId, string strTabId, string strPanelId)
		{
			InvFlowRibbonControl reference = GetRibbon(strRibbonId);

			if (reference == null)
			{
				return false;
			}

			// An empty tab id is refused, so no call removes more than one tab.
			if (string.IsNullOrEmpty(strTabId))
			{
				return false;
			}

			RibbonTab tab = reference.FindTab(strTabId);

			if (tab == null)
				return false;

			// With no panel id the whole tab is removed; with one, only that panel.
			if (string.IsNullOrEmpty(strPanelId))
			{
				// remove tab
				reference.Tabs.Remove(tab);
			}
			else
			{
				RibbonPanel panel = tab.FindPanel(strPanelId);
				if (panel == null)
					return false;

				tab.Panels.Remove(panel);
			}

			return true;
		}


		/// <summary>
		/// Move a panel before or after a target.
		/// </summary>
		/// <param name="strRibbonId">The one ribbon you want to reposition</param>
		/// <param name="strTabId">The tab ID of the ribbon panel you want to move.</param>
		/// <param name="strPanelId">The panel ID of the ribbon panel you want to move.</param>
		/// <param name="strTargetName">The name of the ribbon panel you want to move this ribbon panel in front of or after.</param>
		/// <param name="bBeforeTarget">False if you want the panel to go after the target, true if you want to go before it.</param>
		/// <returns>The function returns True if the job could be done otherwise returns False.
		/// </returns>
		public bool RepositionRibbonPanel(string strRibbonId, string strTabId, string strPanelId, string strTargetName, bool bBeforeTarget)
		{
			// All four ids are required; the method never falls back to a default ribbon, tab or
			// target.
			if (string.IsNullOrEmpty(strRibbonId)
				|| string.IsNullOrEmpty(strTabId)
				|| string.IsNullOrEmpty(strPanelId)
				|| string.IsNullOrEmpty(strTargetName))
			{
				return false;
			}

			InvFlowRibbonControl reference = GetRibbon(strRibbonId);

			if (reference == null)
			{
				return false;
			}

			RibbonTab tab = reference.FindTab(strTabId);
			if (tab == null)
				return false;

			RibbonPanel panel = tab.FindPanel(strPanelId);
			if (panel == null)
				return false;

			RibbonPanel panelTarget = tab.FindPanel(strTargetName);
			if (panelTarget == null)
				return false;

			int iPanelIndex = tab.Panels.IndexOf(panel);
			int iTargetIndex = tab.Panels.IndexOf(panelTarget);

			// if we need to move our panel ahead of its current location,
			// we need to accoun for the fact the panel is pulled
			// out of the list and the target index therefore is reduced by one slot
			//
			if (iPanelIndex < iTargetIndex)
			{
				// Only needed when the panel sits left of the target; when it sits right of it,
				// removing the panel does not shift the target's index.
				iTargetIndex--;
			}

			// move the tab panel out of its current location and insert it in 
			// the desired target location
			//
			tab.Panels.Move(iPanelIndex, bBeforeTarget ? iTargetIndex : (iTargetIndex + 1));

			return true;
		}

		/// <summary>
		/// GetShowPanelTitles gets the current settings for showing panels titles for horizontally and vertically docked ribbons
		/// </summary>
		/// <param name="bShowTitles">The return value</param>
		/// <returns>true if successful and return value has been filled, false if unsuccessful</returns>
		/// <remarks>
		/// The setting returned is the one for the current ribbon orientation.
		/// </remarks>
		public bool GetShowPanelTitles(ref bool bShowTitles)
		{
			// Only horizontal and vertical orientations are reported; any other value returns
			// false and leaves bShowTitles unchanged.
			if (ActiveRibbon.RibbonOrientation == Orientation.Horizontal)
			{
				bShowTitles = ActiveRibbon.ShowPanelTitleInHorizontalRibbon;
			}
			else if (ActiveRibbon.RibbonOrientation == Orientation.Vertical)
			{
				bShowTitles = ActiveRibbon.ShowPanelTitleInVerticalRibbon;
			}
			else
				return false;
			return true;
		}

		/// <summary>
		/// ShowPanelTitles sets whether or not the panel titles or displayed for the current ribbon orientation
		/// </summary>
		/// <param name="bShowTitles">Indicates that the panel titles should be shown</param>
		/// <remarks>
		/// This only sets the panel title setting for the currently orientation (horizontal or vertical). Thus if either is set, the other will not be updated.
		/// </remarks>
		public void ShowPanelTitles(bool bShowTitles)
		{
			// Only the setting for the current orientation is written, and only when it differs,
			// so no change notification fires for an unchanged value.
			if (ActiveRibbon.RibbonOrientation == Orientation.Horizontal
				&& ActiveRibbon.ShowPanelTitleInHorizontalRibbon != bShowTitles)
			{
				ActiveRibbon.ShowPanelTitleInHorizontalRibbon = bShowTitles;
			}

			if (ActiveRibbon.RibbonOrientation == Orientation.Vertical
				&& ActiveRibbon.ShowPanelTitleInVerticalRibbon != bShowTitles)
			{
				ActiveRibbon.ShowPanelTitleInVerticalRibbon = bShowTitles;
			}
		}

		/// <summary>
		/// GetShowQATBelowRibbon gets the current positioning of hte QAT
		/// </summary>
		/// <param name="bBelow">The return value</param>
		/// <returns>always returns true and the return value</returns>
		/// <remarks>
		/// This method as no error cases
		/// </remarks>
		public bool GetShowQATBelowRibbon(ref bool bBelow)
		{
			bBelow = (ComponentManager.QuickAccessToolBarLocation == QuickAccessToolBarLocation.Bottom);
			return true;
		}

		/// <summary>
		/// ShowQATBelowRibbon allows the setting to be forced
		/// </summary>
		/// <param name="bBelow">True, show the QAT below the Ribbon, False, show it above it</param>
		public void ShowQATBelowRibbon(bool bBelow)
		{
			QuickAccessToolBarLocation desiredLocation = bBelow ? QuickAccessToolBarLocation.Bottom : QuickAccessToolBarLocation.Top;

			// The location is written only when it differs from the current one.
			if (desiredLocation != ComponentManager.QuickAccessToolBarLocation)
			{
				ComponentManager.QuickAccessToolBarLocation = desiredLocation;
			}
		}

		/// <summary>
		/// Get the InvRibbonCommandItemType
		/// </summary>
		/// <param name="item">RibbonCommandItem</param>
		/// <returns>the item type as an int</returns>
		private static int GetRibbonCommandItemType(RibbonItem item)
		{
			if (item is ApplicationMenuItem)
			{
				ApplicationMenuItem applicationMenuItem = item as ApplicationMenuItem;
				if (applicationMenuItem.HasItems)
				{
					if (applicationMenuItem.IsSplit)
					{
						return (int)RibbonItemType.SplitButton;
					}
					else
					{
						// The kind of a non-split application menu is taken from its first child
						// only: a checkable first child makes it a checklist. A first child that
						// is not an ApplicationMenuItem makes this throw NullReferenceException.
						ApplicationMenuItem childItem = applicationMenuItem.Items[0] as ApplicationMenuItem;
						if (childItem.IsCheckable)
							return (int)RibbonItemType.ChecklistButton;
						else
							return (int)RibbonItemType.Menu;
					}
				}
				else
				{
					return (int)RibbonItemType.Command;
				}
			}
			else if (item is InvFlowRibbonSplitButton)
			{
				InvFlowRibbonSplitButton button = item as InvFlowRibbonSplitButton;
				if (button.IsSplit)
				{
					if (button.IsSynchronizedWithCurrentItem)
						return (int)RibbonItemType.SynchronizedWithImageSplitButton;
					else
						return (int)RibbonItemType.SplitButton;
				}
				else
				{
					if (button.IsSynchronizedWithCurrentItem)
						return (int)RibbonItemType.SynchronizedSplitButton;
					else
						return (int)RibbonItemType.Menu;
				}
			}
			else if (item is InvFlowRibbonMenuButton)
			{
				return (int)RibbonItemType.MenuButton;
			}
			else if (item is InvFlowRibbonToggleButton)
			{
				return (int)RibbonItemType.ToggleButton;
			}
			else if (item is FlowRibbonSeparator || item is RibbonSeparator)
			{
				return (int)RibbonItemType.Separator;
			}
			else if (item is FlowRibbonGallery)
			{
				return (int)RibbonItemType.Gallery;
			}
			else if (item is FlowRibbonChecklistButton)
			{
				return (int)RibbonItemType.ChecklistButton;
			}
			else if (item is InvFlowRibbonComboBox || item is FlowRibbonCombo)
			{
				return (int)RibbonItemType.Combo;
			}
			else if (item is RibbonMenuItem)
			{
				RibbonMenuItem menu = item as RibbonMenuItem;
				if (menu.HasItems)
				{
					return (int)RibbonItemType.Menu;
				}
				return (int)RibbonItemType.Command;
			}
			else if (item is InvFlowRibbonButton ||
				item is InvFlowRibbonCommandItem ||
				item is FlowRibbonButton ||
				item is ToolBarHistoryButton ||
				item is RibbonButton)
			{
				// Command-like items whose id starts with "macro:" are reported as macros. An item
				// with a null Id throws here.
				if (item.Id.StartsWith("macro:"))
				{
					return (int)RibbonItemType.Macro;
				}
				else
				{
					return (int)RibbonItemType.Command;
				}
			}

			return (int)RibbonItemType.Undefined;
		}

		// Utility routines
		private static string GetControlId(RibbonItem item)
		{
			string id = "";
			if (item is InvFlowRibbonSplitButton)
			{
				InvFlowRibbonSplitButton button = item as InvFlowRibbonSplitButton;
				// A split button without an id borrows one: synchronized buttons take the first
				// child's id or text, or their own text when empty; menus take their own text;
				// other split types get "".
				if (string.IsNullOrEmpty(button.Id))
				{
					int ribbonItemType = GetRibbonCommandItemType(item);

					if (ribbonItemType == (int)RibbonItemType.SynchronizedWithImageSplitButton
						|| ribbonItemType == (int)RibbonItemType.SynchronizedSplitButton)
					{
						if (button.Items.Count > 0)
						{
							if (!string.IsNullOrEmpty(button.Items[0].Id))
								id = button.Items[0].Id;
							else if (!string.IsNullOrEmpty(button.Items[0].Text))
								id = button.Items[0].Text;
						}
						else
						{
							if (!string.IsNullOrEmpty(button.Text))
								id = button.Text;
						}
					}
					else if (ribbonItemType == (int)RibbonItemType.Menu)
					{
						if (!string.IsNullOrEmpty(button.Text))
							id = button.Text;
					}

				}
				else
					id = button.Id;
			}
			else if (item is InvFlowRibbonChecklistButton)
			{
				InvFlowRibbonChecklistButton button = item as InvFlowRibbonChecklistButton;
				if (button != null)
				{
					// A checklist button is identified by its image id rather than its Id.
					id = InvControls.GetImageId(button);
				}
			}
			else if (item is InvFlowRibbonGallery)
			{
				InvFlowRibbonGallery gallery = item as InvFlowRibbonGallery;
				if (!String.IsNullOrEmpty(gallery.Id))
				{
					id = gallery.Id;
				}
				else if (gallery.Items.Count > 0)
				{
					// A gallery without an id is identified by its first item, which must be a
					// RibbonCommandItem or the cast throws.
					id = ((RibbonCommandItem)gallery.Items[0]).Id;
				}

			}
			else if (item is InvFlowRibbonComboBox)
			{
				InvFlowRibbonComboBox combo = item as InvFlowRibbonComboBox;
				if (combo != null)
				{
					if (!String.IsNullOrEmpty(combo.Id))
					{
						id = combo.Id;
					}
					else
					{
						if (!String.IsNullOrEmpty(combo.Text))
						{
							id = combo.Text;
						}
					}
				}
			}
			else if (item is RibbonMenuItem)
			{
				RibbonMenuItem menu = item as RibbonMenuItem;
				if (menu != null)
				{
					if (!String.IsNullOrEmpty(menu.Id))
					{
						id = menu.Id;
					}
					else
					{
						if (!String.IsNullOrEmpty(menu.Text))
						{
							id = menu.Text;
						}
					}
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(item.Id))
				{
					id = item.Id;
				}
				else if (item is ApplicationMenuItem)
				{
					// look at the CommandParameter
					ApplicationMenuItem amItem = item as ApplicationMenuItem;

					if (amItem != null)
					{
						// An application menu item without an id is identified by its command
						// parameter; a null parameter throws here.
						id = amItem.CommandParameter.ToString();
					}
				}
			}

			// Every lookup compares against this result, so an item with no usable id yields ""
			// and matches only an empty command id.
			if (string.IsNullOrEmpty(id))
				return "";

			// Ids found in the global dictionary are translated, so searches compare translated
			// ids with the command ids passed in.
			if (JalbeMex.InvAIRLookResources.GlobalCommandHandler.s_idDictionary.ContainsKey(id))
				id = JalbeMex.InvAIRLookResources.GlobalCommandHandler.TranslateCommandId(id);

			return id;
		}
	}
}
