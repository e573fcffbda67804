/*
 * Keeps the host in step with the ribbon combo selection. User selections reach the host through
 * the message dispatcher. Code-driven changes set IsUpdating, so OnCurrentChanging holds Current
 * where it is and OnCurrentChanged sends nothing. Opening the drop-down can rebuild the items from
 * a host-supplied list, removes the placeholder label item and appends optional checklist entries.
 * Closing reports edited text or a re-selection, restores the label item if nothing is selected,
 * and removes the checklist entries again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonComboBox
        : InvFlowRibbonCombo
    {
        #region Constructor

        public InvFlowRibbonComboBox()
        {
            DropDownOpened += new EventHandler<EventArgs>(OnDropDownOpened);
            DropDownClosed += new EventHandler<EventArgs>(OnDropDownClosed);
        }
        #endregion Constructor

        #region Overrides

        /// <summary>
        /// The item id, host-list flag and updating flag are copied only when the source is also an
        /// InvFlowRibbonComboBox; any other source gets only what the base classes copy.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);

            InvFlowRibbonComboBox combo = source as InvFlowRibbonComboBox;
            if (combo == null)
                return;

            this.ItemUID = combo.ItemUID;
            this.HandleOpenComboList = combo.HandleOpenComboList;
            this.IsUpdating = combo.IsUpdating;
        }

        protected override void OnInitialized(object sender, EventArgs e)
        {
            // The sender, not this, is inspected; when it is not an InvFlowRibbonComboBox, only
            // base initialization runs.
            InvFlowRibbonComboBox comboBox = sender as InvFlowRibbonComboBox;
            object oldCurSel = comboBox != null ? comboBox.Current : null;

            base.OnInitialized(sender, e);

            if (comboBox == null)
                return;

            // The host initializes the combo before the height cap and the restored selection are
            // applied, so those two steps take effect over anything it set.
            InvFlowRibbonUtil.MessageDispatcher.InitializeRibbonCombo(comboBox);

            if (comboBox.MaxDropDownHeight > System.Windows.SystemParameters.PrimaryScreenHeight)
            {
                // Set to the screen height so that the combobox will always show fully.
                comboBox.MaxDropDownHeight = System.Windows.SystemParameters.PrimaryScreenHeight;
            }

            //this gets reset on initialize
            comboBox.Current = oldCurSel;

            //NOTE: this must be done in initialize to allow it to be serialized out if we wish
            //NOTE: this must be done otherwise the combos will display as empty at times
            //but, this means after loading make sure you then do a SetCurSel
            if (comboBox.Current == null && comboBox.ShowLabel)
            {
                comboBox.ShowLabelItem();
            }

            if (m_hasCheckList)
            {
                // The checklist helper and the collection that tracks added entries are created
                // only if HasCheckList is already true at initialization. If it is turned on
                // later, both stay null and the drop-down handlers skip the checklist.
                m_checkList = new InvFlowRibbonMenuItemCheckList(Id, m_checkImage);
                m_checkListItems = new RibbonCommandItemCollection();
            }
        }

        protected override void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
            base.OnCurrentChanging(args);

            //we just block changing the current index, not resetting it, MUCH safer
            //SetCurSel(m_itemUID) just doesn't turn the item we want on
            //so no need for initializename
            if (IsUpdating)
            {
                args.NewValue = this.Current;
            }
        }

        /// <summary>
        /// Code-driven changes return before the base handler runs, so no change notification or
        /// host message goes out for them.
        /// </summary>
        protected override void OnCurrentChanged(RibbonPropertyChangedEventArgs args)
        {
            //if we are doing it from code, then we don't need to do anything, or send notifications out
            if (IsUpdating)
                return;

            base.OnCurrentChanged(args);
            Mouse.Capture(null); //VIZ AIR HACK - to release the mouse in case AIR is set to capture it
            OnSelectionChanged(args.NewValue as RibbonItem);
        }

        /// <summary>
        /// Reports a user selection to the host as the full list of item names plus the index of
        /// the chosen one; a null item sends nothing. The index is matched by name, so with
        /// duplicate names the last match wins, and with no match -1 is sent. Example: items A, B,
        /// C with B selected send [A, B, C], count 3, index 1.
        /// </summary>
        protected virtual void OnSelectionChanged(RibbonItem curSelItem)
        {
            if (curSelItem == null)
                return;

            //if it is a user made selection, then we need to send it out
            int numItems = this.Items.Count;
            //String vector to send back to native side
            string[] nameArray = new string[numItems];

            int i = 0;
            int nIndex = -1;
            string itemName = curSelItem.Name;

            foreach (RibbonItem item in this.Items)
            {
                nameArray[i] = item.Name;
                if (item.Name == itemName) // Get the selected index
                {
                    nIndex = i;
                }
                i++;
            }

            InvFlowRibbonUtil.MessageDispatcher.RibbonComboSelectionChanged(Id, nameArray, numItems, nIndex, this);
        }
        #endregion Overrides

        #region Event Handling

        void OnDropDownOpened(object sender, EventArgs e)
        {
            InvFlowRibbonComboBox comboBox = sender as InvFlowRibbonComboBox;
            if (comboBox == null)
                return;

            // The percentage applies only when it lies strictly between 0 and 1, as a fraction of
            // the host main frame height; the default 100.0 leaves MaxDropDownHeight alone.
            // Example: a 900-pixel frame and 0.5 give a limit of 450.
            if (comboBox.MaxDropDownHeightPercentage < 1.0 && comboBox.MaxDropDownHeightPercentage > 0.0)
            {
                Size inSize = new Size(0.0, 0.0);
                InvFlowRibbonUtil.MessageDispatcher.GetMainFrameSize(ref inSize);
                comboBox.MaxDropDownHeight = inSize.Height * MaxDropDownHeightPercentage; //set the maximum height of downlist.
            }

            // The host is asked for the list each time the drop-down opens.
            if (comboBox.HandleOpenComboList)
            {
                // Both values are passed by reference for the dispatcher to fill in with the item
                // names and the selected index.
                string[] itemNameArray = new string[1];
                int nCurSel = 0;
                InvFlowRibbonUtil.MessageDispatcher.OnOpenRibbonComboList(comboBox.Id, ref itemNameArray, ref nCurSel);

                // The flag stays on across the clear, refill and selection, so none of those
                // changes is sent back to the host.
                comboBox.IsUpdating = true;

                //Clear all items and reset them, this affects also cannot just rely on checking if items have changed
                //because autocad reorders them alphabetically
                string itemUID = comboBox.ItemUID;
                comboBox.Items.Clear();

                //newly built data items OnDropDownOpened, for dependent combos
                foreach (string itemName in itemNameArray)
                {
                    InvFlowRibbonComboBoxItem comboItem = new InvFlowRibbonComboBoxItem();
                    comboItem.Name = itemName;
                    // Every rebuilt item takes the combo's ItemUID as its id, so the entries share
                    // one id and differ only by name.
                    comboItem.Id = itemUID;
                    InvFlowRibbonUtil.InitializeButton(comboItem, false);
                    comboBox.Items.Add(comboItem);
                }

                // An index from the host outside the new list skips the selection step.
                if (nCurSel >= 0 && nCurSel < comboBox.Items.Count)
                {
                    comboBox.SetCurSel(nCurSel);
                }

                comboBox.IsUpdating = false;
            }

            // The name selected at opening is remembered so the close handler can tell whether the
            // selection changed while open, and that item's check mark is cleared.
            if (comboBox.Current != null)
            {
                InvFlowRibbonComboBoxItem comboBoxItemCur = comboBox.Current as InvFlowRibbonComboBoxItem;
                if (comboBoxItemCur != null)
                {
                    m_strPreviousSelectedItemText = comboBoxItemCur.Name;
                    comboBoxItemCur.IsChecked = false;
                }
            }

            //above changing current can add this item back in
            if (comboBox.Current == comboBox.LabelItem)
            {
                comboBox.SetCurSel((RibbonItem)null);
            }

            // The placeholder label is taken out of the list while the drop-down is open; the
            // close handler puts it back if nothing ends up selected.
            comboBox.Items.Remove(comboBox.LabelItem);

            // add checklist
            if (m_hasCheckList && m_checkList != null)
            {
                // Checklist entries are appended to MenuItems for this opening only and tracked in
                // m_checkListItems so the close handler can remove them. The drop-down only
                // widens: the width is the widest entry name plus 16 on each side. Example: a
                // widest name of 120 gives 152, which replaces a DropDownWidth of 140 but not one
                // of 200.
                FlowRibbonControl flowRibbonControl = FlowRibbonControl.CurrentRibbon();
                double maxItemWidth = 0.0;
                RibbonCommandItemCollection checkItems = new RibbonCommandItemCollection();
                m_checkList.BuildCheckList(ref checkItems, this);
                foreach (RibbonCommandItem item in checkItems)
                {
                    this.MenuItems.Add(item);
                    m_checkListItems.Add(item);
                    // adjust combo popup width automatically
                    double itemWidth = flowRibbonControl.MeasureTextWidth(item.Name);
                    maxItemWidth = maxItemWidth > itemWidth ? maxItemWidth : itemWidth;
                }
                const double extraWidth = 16;
                double width = extraWidth + maxItemWidth + extraWidth; // margin + maxWidth + margin
                if (width > this.DropDownWidth)
                {
                    this.DropDownWidth = width;
                }
            }
        }

        void OnDropDownClosed(object sender, EventArgs e)
        {
            InvFlowRibbonComboBox comboBox = sender as InvFlowRibbonComboBox;
            if (comboBox == null)
                return;

            Mouse.Capture(null); //VIZ AIR HACK - to release the mouse in case AIR is set to capture it

            // Layer combos also tell the host that their list closed.
            if (comboBox is InvFlowRibbonLayerCombo)
            {
                InvFlowRibbonUtil.MessageDispatcher.OnCloseLayerComboList();
            }
            // A changed, non-empty name is sent to the host as lost-focus text. An unchanged name
            // counts as a selection only if the item is checked. The stored previous text is
            // updated in either case.
            if (comboBox.Current != null && comboBox.Current is InvFlowRibbonComboBoxItem)
            {
                string strCurText = "";
                strCurText = ((InvFlowRibbonComboBoxItem)(comboBox.Current)).Name;
                if (strCurText != m_strPreviousSelectedItemText && strCurText != "")
                {
                    // The value the dispatcher writes to i is not used afterwards.
                    int i = 0;
                    // Newly added item
                    InvFlowRibbonUtil.MessageDispatcher.OnRibbonComboLostKeyboardFocus(comboBox.Id, strCurText, ref i);
                }
                else
                {
                    InvFlowRibbonComboBoxItem comboBoxItemCur = comboBox.Current as InvFlowRibbonComboBoxItem;
                    if (comboBoxItemCur != null && comboBoxItemCur.IsChecked)
                    {
                        OnSelectionChanged(comboBox.Current as RibbonItem);
                    }
                }

                m_strPreviousSelectedItemText = strCurText;
            }

            //Re-add item if this happens after opening.
            if (comboBox.Current == null && comboBox.ShowLabel)
            {
                comboBox.ShowLabelItem();
            }

            // clear checklist
            if (m_hasCheckList && m_checkListItems != null)
            {
                // Removes exactly the entries added on open, leaving the combo's other menu items
                // in place.
                foreach (RibbonCommandItem item in m_checkListItems)
                {
                    this.MenuItems.Remove(item);
                }
                m_checkListItems.Clear();
            }
        }

        #endregion Event Handling

        #region Properties

        public string ItemUID
        {
            get { return m_ItemUID; }
            set
            {
                if (m_ItemUID == value)
                    return;
                m_ItemUID = value;
                NotifyPropertyChanged("ItemUID");
            }
        }

        public bool HandleOpenComboList
        {
            get { return m_HandleOpenComboList; }
            set
            {
                if (m_HandleOpenComboList == value)
                    return;
                m_HandleOpenComboList = value;
                NotifyPropertyChanged("HandleOpenComboList");
            }
        }

        public bool HasCheckList
        {
            get { return m_hasCheckList; }
            set
            {
                if (m_hasCheckList == value)
                    return;
                m_hasCheckList = value;
                NotifyPropertyChanged("HasCheckList");
            }
        }

        public string CheckImage
        {
            get { return m_checkImage; }
            set
            {
                if (m_checkImage == value)
                    return;
                m_checkImage = value;
                NotifyPropertyChanged("CheckImage");
            }
        }

        public double MaxDropDownHeightPercentage
        {
            get { return m_maxDropDownHeightPercentage; }
            set
            {
                if (m_maxDropDownHeightPercentage == value)
                    return;
                m_maxDropDownHeightPercentage = value;
                NotifyPropertyChanged("MaxDropDownHeightPercentage");
            }
        }

        /// <summary>
        /// A plain field with no change notification. Code that changes Current sets it so the
        /// handlers treat the change as not made by the user.
        /// </summary>
        public bool IsUpdating
        {
            get { return bUpdating; }
            set { bUpdating = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Out-of-range indexes, including -1, clear the selection. The previous IsUpdating value
        /// is restored rather than forced to false, so a call made during the drop-down rebuild
        /// keeps the outer flag on.
        /// </summary>
        public void SetCurSel(int nIndex)
        {
            bool lastState = IsUpdating;
            IsUpdating = true;

            if (nIndex >= 0 && nIndex < Items.Count)
            {
                this.Current = Items[nIndex];
            }
            else
            {
                this.Current = null;
            }

            IsUpdating = lastState;
        }
        /// <summary>
        /// Uses the same flag handling as the index overload; passing null clears the selection.
        /// </summary>
        public void SetCurSel(RibbonItem curItem)
        {
            bool lastState = IsUpdating;
            IsUpdating = true;

            this.Current = curItem;

            IsUpdating = lastState;
        }

        /// <summary>
        /// Does nothing when an item is selected, labels are off, or Label is null or empty. The
        /// label item takes its text and name from Label only when it is added; if it is already in
        /// the list, its text is left as it is.
        /// </summary>
        public void ShowLabelItem()
        {
            if (this.Current != null || !ShowLabel || Label == null || Label == "")
                return;

            if (!Items.Contains(LabelItem))
            {
                LabelItem.Text = Label;
                LabelItem.Name = Label;
                Items.Add(LabelItem);
            }
            SetCurSel(LabelItem);
        }
        #endregion Methods

        #region Private Variables

        private bool bUpdating = false;

        private bool m_HandleOpenComboList = false;
        private string m_ItemUID;

        /// <summary>
        /// The selection name as of the last open or close, compared on close to detect a change.
        /// </summary>
        string m_strPreviousSelectedItemText;

        #region checklist
        private bool m_hasCheckList = false;
        private string m_checkImage;
        private InvFlowRibbonMenuItemCheckList m_checkList;
        private RibbonCommandItemCollection m_checkListItems;
        #endregion checklist

        /// <summary>
        /// The default of 100.0 lies outside the 0 to 1 range the open handler applies, so by
        /// default no percentage limit is used.
        /// </summary>
        private double m_maxDropDownHeightPercentage = 100.0;
        #endregion Private Variables
    }
}
