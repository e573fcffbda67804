/*
 * Refreshes the enabled, visible, checked and active state of ribbon items from the host, and
 * tidies separators in item collections. UpdateItem turns an item's id into a command name through
 * GlobalCommandHandler and asks InvFlowRibbonUtil.MessageDispatcher for that command's state,
 * writing only the properties that differ. DoUpdateUI, an extension method on RibbonListButton,
 * runs UpdateItem on each child. It folds the results into the button's own enabled and
 * availability flags and, when the button tracks a current item, decides which child becomes
 * Current. TrimSeparators stands apart and works on a collection's visibility alone.
 */
using System;
using System.Linq;
using System.Windows;
using Autodesk.InventorBuilder;
using Autodesk.Windows;
using JalbeMex.InvAIRLookResources.Util;
using Autodesk.Ribbon.FlowRibbon;
using Ribbon = Autodesk.Ribbon;


namespace JalbeMex.InvAIRLookResources
{
    public static class UpdateUIUtil
    {
        /// <summary>
        /// Visibility codes carried through UpdateItem's ref parameter: -1 means leave visibility
        /// unchanged and 1 means visible.
        /// </summary>
        public const int kNoVisibilityChange = -1;
        public const int kVisible = 1;
        /// <summary>
        /// Any code other than -1 and 1 hides an item once the host returns it. As a starting value
        /// it makes an item with no command count as not visible in DoUpdateUI.
        /// </summary>
        public const int kInitial = 2;

        /// <summary>
        /// Returns true when any child's availability changed during this pass.
        /// </summary>
        public static bool DoUpdateUI(this RibbonListButton listButton, bool maintainHiddenItems, bool firstTime)
        {
            bool anyEnabled = false;
            bool anyVisible = false;
            bool visibilityChange = false;
            RibbonItem firstEnabled = null;
            // Items are walked as objects so that entries which are not RibbonItems are skipped;
            // separators are skipped too.
            foreach (object item in listButton.Items)
            {
                if(item is RibbonItem && !(item is RibbonSeparator))
                {
                    RibbonItem ribbonItem = (RibbonItem)item;
                    // This starting value survives only when the item maps to no command, because
                    // IsCommandEnabled overwrites it otherwise. For example, with
                    // maintainHiddenItems true and no command, isVisible stays -1 and the child
                    // counts as visible only if it already is.
                    int isVisible = maintainHiddenItems ? kNoVisibilityChange : kInitial;
                    // Read before UpdateItem so a change it makes to availability can be detected.
                    bool oldAvailable = ribbonItem.GetItemAvailable();
                    bool? isEnabled = UpdateItem(ribbonItem, ref isVisible);

                    // Once set, the flag stays true for the rest of the loop.
                    if (!visibilityChange && oldAvailable != ribbonItem.GetItemAvailable())
                    {
                        visibilityChange = true;
                    }
                    else if (ribbonItem is Ribbon.FlowRibbon.IFlowRibbonExpandedCommandItem)
                    {
                        // The expanded copy mirrors the child's enabled and checked state. A null
                        // isEnabled, meaning no command, leaves its enabled state as it is.
                        RibbonItem expandedItem = ((IFlowRibbonExpandedCommandItem)ribbonItem).ExpandedItem;
                        if (expandedItem != null)
                        {
                            if (isEnabled.HasValue && expandedItem.IsEnabled != isEnabled.Value)
                            {
                                expandedItem.IsEnabled = isEnabled.Value;
                            }
                            if (ribbonItem is RibbonCommandItem && ((RibbonCommandItem)ribbonItem).IsCheckable &&
                                ((RibbonToggleButton)expandedItem).IsChecked != ((RibbonCommandItem)ribbonItem).IsChecked)
                            {
                                ((RibbonToggleButton)expandedItem).IsChecked = ((RibbonCommandItem)ribbonItem).IsChecked;
                            }
                        }
                    }

                    // The first child that reports true sets the flag for good, and children with
                    // no command do not count. For example, results of null, false and true give
                    // true; if every result is null, the list button ends up disabled.
                    if (!anyEnabled && isEnabled.HasValue)
                    {
                        anyEnabled = isEnabled.Value;
                    }

                    if (!anyVisible)
                    {
                        anyVisible = (isVisible == kVisible || (isVisible == kNoVisibilityChange && ribbonItem.IsVisible));
                    }

                    // Disabled children are candidates only on the first pass. Every checked or
                    // active candidate overwrites Current, so the last one in item order wins.
                    if (listButton.IsSynchronizedWithCurrentItem && (ribbonItem.IsEnabled || firstTime))
                    {
                        if ((ribbonItem is RibbonCommandItem && ((RibbonCommandItem)ribbonItem).IsChecked) ||
                             (ribbonItem is RibbonButton && ((RibbonButton)ribbonItem).IsActive))
                        {
                            listButton.Current = ribbonItem;
                        }

                        if (firstEnabled == null)
                        {
                            firstEnabled = ribbonItem;
                        }
                    }
                }
            }

            // Fallback order: keep an enabled Current; otherwise use the first enabled candidate.
            // If there is none and Current is null or hidden, use the first visible child. When no
            // child is visible, First throws InvalidOperationException, and the catch falls back
            // to the first item if Current is still null.
            if (listButton.IsSynchronizedWithCurrentItem)
            {
                if (listButton.Current == null || !listButton.Current.IsEnabled)
                {
                    if (firstEnabled != null)
                    {
                        listButton.Current = firstEnabled;
                    }
                    else if (listButton.Current == null || !listButton.Current.IsVisible)
                    {
                        try
                        {
                            listButton.Current = listButton.Items.First(x => x.IsVisible);
                        }
                        catch
                        {
                            if (listButton.Current == null && listButton.Items.Count > 0)
                                listButton.Current = listButton.Items[0];
                        }
                    }
                }
            }
            else
            {
                // With no tracked current item, the button's own command is queried, but the
                // IsEnabled it sets is replaced two lines below by the children's combined result.
                int isVisible = maintainHiddenItems ? kNoVisibilityChange : kInitial;
                UpdateItem(listButton, ref isVisible);
            }
            
            listButton.IsEnabled = anyEnabled;
            
            // The button is available when at least one child counted as visible.
            listButton.SetItemAvailable(anyVisible);

            return visibilityChange;
        }

        /// <summary>
        /// Returns null when the id maps to no command, leaving the item and isVisible untouched.
        /// Otherwise it returns the host's enabled flag after applying it.
        /// </summary>
        public static bool? UpdateItem(RibbonItem item, ref int isVisible)
        {
            bool isEnabled = true;
            string cmd = GlobalCommandHandler.TranslateCommandId(item.Id);
            if (!String.IsNullOrEmpty(cmd))
            {
                bool bIsActive = false;
                // The out argument replaces whatever visibility code the caller passed in.
                isEnabled = InvFlowRibbonUtil.MessageDispatcher.IsCommandEnabled(cmd, out bIsActive, out isVisible);

                if (item.IsEnabled != isEnabled)
                {
                    item.IsEnabled = isEnabled;
                }

                // Flow-ribbon items change availability through SetItemAvailable; other items have
                // IsVisible set directly.
                if (isVisible != UpdateUIUtil.kNoVisibilityChange)
                {
                    if (item is Ribbon.FlowRibbon.IFlowRibbonItem)
                    {
                        item.SetItemAvailable(isVisible == UpdateUIUtil.kVisible);
                    }
                    else
                    {
                        item.IsVisible = (isVisible == UpdateUIUtil.kVisible);
                    }
                }

                // Only the first matching type's branch runs, so an item matching several of these
                // types is handled by the earliest one.
                if (item is RibbonToggleButton)
                {
                    RibbonToggleButton itembool = (RibbonToggleButton)item;
                    if (itembool.IsChecked != bIsActive)
                    {
                        ((RibbonCommandItem)itembool).IsChecked = bIsActive;
                    }
                }
                else if (item is RibbonButton)
                {
                    RibbonButton itembool = (RibbonButton)item;
                    // A plain button follows the host's active flag only while enabled; a disabled
                    // button is forced inactive.
                    if (isEnabled)
                    {
                        if (itembool.IsActive != bIsActive)
                        {
                            ((RibbonCommandItem)itembool).IsActive = bIsActive;
                        }
                    }
                    else if (itembool.IsActive)
                    {
                        ((RibbonCommandItem)itembool).IsActive = false;
                    }

                    // Checked always follows the host's active flag, whether or not the button is
                    // enabled.
                    if (itembool.IsChecked != bIsActive)
                    {
                        ((RibbonCommandItem)itembool).IsChecked = bIsActive;
                    }
                }
                else if (item is RibbonCommandItem)
                {
                    RibbonCommandItem itembool = item as RibbonCommandItem;
                    if (itembool.IsChecked != bIsActive)
                    {
                        itembool.IsChecked = bIsActive;
                    }

                    // Active needs both flags. For example, if the host reports the command active
                    // but IsDropDownCommandActive returns false, the item ends up checked but not
                    // active.
                    if (bIsActive)
                        bIsActive = InvFlowRibbonUtil.MessageDispatcher.IsDropDownCommandActive(cmd);

                    if (itembool.IsActive != bIsActive)
                    {
                        itembool.IsActive = bIsActive;
                    }

                    // Runs after the visibility update above, so an application-menu item that is
                    // forced off stays hidden even if the host reported it visible.
                    if (item is InvApplicationMenuItem)
                    {
                        if (item.GetForcedOff())
                        {
                            item.IsVisible = false;
                        }
                    }
                }
            }
            else
            {
                return new bool?();
            }

            return new bool?(isEnabled);
        }


        /// <summary>
        /// Hides separators that would fall at the start, at the end, or next to another separator
        /// among the visible items. For example, Sep A Sep Sep B Sep among visible items leaves A
        /// Sep B showing. An empty collection is left unchanged.
        /// </summary>
        public static void TrimSeparators(RibbonItemCollection items)
        {
            // Every separator is first made visible again, so an earlier trim does not carry over.
            // Hidden non-separators are left out, so separators on either side of them are judged
            // as adjacent.
            RibbonItemCollection vis = new RibbonItemCollection();
            foreach (RibbonItem item in items)
            {
                if (item is RibbonSeparator)
                {
                    item.IsVisible = true;
                    vis.Add(item);
                }
                else if (item.IsVisible)
                {
                    vis.Add(item);
                }
            }

            // Stays true until the first visible non-separator, so every separator before it is
            // hidden.
            bool leadingSep = true;
            // Holds the one separator seen since the last visible item; further separators in the
            // same run are hidden.
            RibbonItem sepItem = null;
            foreach (RibbonItem item in vis)
            {
                if (item is RibbonSeparator)
                {
                    if (leadingSep)
                    {
                        item.IsVisible = false;
                    }
                    else if (sepItem != null)
                    {
                        item.IsVisible = false;
                    }
                    else
                    {
                        sepItem = item;
                    }
                }
                else
                {
                    if (leadingSep)
                    {
                        leadingSep = false;
                    }

                    if (sepItem != null)
                    {
                        sepItem = null;
                    }
                }
            }

            // A separator still pending after the loop is trailing and is hidden.
            if (sepItem != null)
            {
                sepItem.IsVisible = false;
            }

        }
    }
}
