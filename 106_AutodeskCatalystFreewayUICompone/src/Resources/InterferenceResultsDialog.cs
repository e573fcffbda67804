using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.UI.Controls.Dialog;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Resources
{
    /// <summary>
    /// Displays results from an interference check, as well as buttons to export the results 
    /// to a file or just to close the dialog.
    /// </summary>
    public class InterferenceResultsDialog : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        /// <summary>
        /// Index into the column order set in InitializeComponent: check box 0, number 1, two
        /// actors 2 and 3, volume 4.
        /// </summary>
        private const int sVolumeColumn = 4;

        private System.ComponentModel.IContainer components = null;
        private ListView mListView;
        private ColumnHeader mColIntfNumber;
        private ColumnHeader mColActor1;
        private ColumnHeader mColActor2;
        private ColumnHeader mColVolume;
        private Button mBtnOk;
        private CheckBox mChkShowAll;
        private ColumnHeader mCheckCol;
        private Button mBtnCancel;
        private CheckBox mChkKeepAll;

        private IInterferenceResultDisplayer mDisplayer;
        private List<InterferenceResult> mResultsList;
        private Document mDoc;

        /// <summary>
        /// -1 means no column has been sorted yet, so the first click on any column sorts
        /// ascending.
        /// </summary>
        private int mSortColumn = -1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterferenceResultsDialog));
            this.mListView = new System.Windows.Forms.ListView();
            this.mCheckCol = new System.Windows.Forms.ColumnHeader();
            this.mColIntfNumber = new System.Windows.Forms.ColumnHeader();
            this.mColActor1 = new System.Windows.Forms.ColumnHeader();
            this.mColActor2 = new System.Windows.Forms.ColumnHeader();
            this.mColVolume = new System.Windows.Forms.ColumnHeader();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mChkShowAll = new System.Windows.Forms.CheckBox();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mChkKeepAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mListView
            // 
            resources.ApplyResources(this.mListView, "mListView");
            this.mListView.CheckBoxes = true;
            this.mListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mCheckCol,
            this.mColIntfNumber,
            this.mColActor1,
            this.mColActor2,
            this.mColVolume});
            this.mListView.FullRowSelect = true;
            this.mListView.GridLines = true;
            this.mListView.HideSelection = false;
            this.mListView.MultiSelect = false;
            this.mListView.Name = "mListView";
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;
            // 
            // mCheckCol
            // 
            resources.ApplyResources(this.mCheckCol, "mCheckCol");
            // 
            // mColIntfNumber
            // 
            resources.ApplyResources(this.mColIntfNumber, "mColIntfNumber");
            // 
            // mColActor1
            // 
            resources.ApplyResources(this.mColActor1, "mColActor1");
            // 
            // mColActor2
            // 
            resources.ApplyResources(this.mColActor2, "mColActor2");
            // 
            // mColVolume
            // 
            resources.ApplyResources(this.mColVolume, "mColVolume");
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
            // 
            // mChkShowAll
            // 
            resources.ApplyResources(this.mChkShowAll, "mChkShowAll");
            this.mChkShowAll.Name = "mChkShowAll";
            this.mChkShowAll.UseVisualStyleBackColor = true;
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new System.EventHandler(this.mBtnCancel_Click);
            // 
            // mChkKeepAll
            // 
            resources.ApplyResources(this.mChkKeepAll, "mChkKeepAll");
            this.mChkKeepAll.Name = "mChkKeepAll";
            this.mChkKeepAll.UseVisualStyleBackColor = true;
            this.mChkKeepAll.CheckedChanged += new System.EventHandler(this.mChkKeepAll_CheckedChanged);
            // 
            // InterferenceResultsDialog
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mChkKeepAll);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mChkShowAll);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mListView);
            this.Name = "InterferenceResultsDialog";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Display interference results on request
        /// </summary>
        /// <remarks>We have this instead of passing displayer to ctor because in some cases (like when
        /// activated from a dialog in components), we won't know who the parent document is.
        /// Otherwise we'd have to respond to an async event in the owner changed event of the dialog.
        /// This is a design choice that could be revisited.</remarks>
        /// <param name="doc"></param>
        public InterferenceResultsDialog(Document doc, IInterferenceResultDisplayer displayer, 
                                         List<InterferenceResult> resultsList, bool bShowingAllPreviews)
        {
            mDoc = doc;
            mDisplayer = displayer;
            mResultsList = resultsList;

            // mDoc must already be set here because PopulateTable reads its units.
            // InitializeComponent must run first because it creates mListView.
            InitializeComponent();

            PopulateTable();

            mChkShowAll.Checked = bShowingAllPreviews;

            // List handlers are attached only after the table is filled, so building the rows
            // sends nothing to the displayer.
            mListView.SelectedIndexChanged += new EventHandler(mListView_SelectedIndexChanged);
            mListView.ColumnClick += new ColumnClickEventHandler(mListView_ColumnClick);
            mListView.ItemCheck += new ItemCheckEventHandler(mListView_ItemCheck);

            this.FormClosed += new FormClosedEventHandler(
                InterferenceResultsDialog_FormClosed);

            // Subscribed only after Checked is set from bShowingAllPreviews, so the initial value
            // does not call ShowAllPreviews back on the displayer.
            mChkShowAll.CheckedChanged += 
                new EventHandler(mChkShowAll_CheckedChanged);
            
        }

        /// <summary>
        /// Disabling the list also blocks checking, sorting and preview selection.
        /// </summary>
        public void EnableSelection(bool enable)
        {
            mListView.Enabled = enable;
        }

        private void PopulateTable()
        {
            mListView.BeginUpdate();

            string interferenceString = Properties.Resources.IDS_INTERFERENCE;

            // units of lengths: feet, inch, meter, etc..
            string volumeUnitString = mDoc.Units.GetLengthUnitSpecifier(mDoc.Units.LengthDisplayUnit);
            // the units of volume is volumeUnitString cube
            volumeUnitString += PlugIns.FreewayObjects.Properties.Resources.CUBIC;

            foreach (InterferenceResult res in mResultsList)
            {
                string intferenceNumber = interferenceString + " " + res.ID;

                // Get the interference volume, which was returned in meter cube unit
                double volume = res.InterferenceVolume;

                // If the unit chosen by the user is inch or foot, then convert the volume unit
                double displayVolume = mDoc.Units.ConvertVolumeUnit(volume, LengthUnit.Meter, mDoc.Units.LengthDisplayUnit);

                // Limit the precision to 6 in the interference report
                displayVolume = Math.Round(displayVolume, 6);

                // The value is rounded to 6 places, so 1.23456789 is shown as 1.234568. A volume
                // below 0.0000005 shows as 0, yet it can still be checked because the check uses
                // the unrounded value.
                string displayString = displayVolume.ToString() + " " + volumeUnitString;

                // The first cell is empty because column 0 only carries the check box.
                string[] stringArray = { "",
                                         intferenceNumber,
                                         res.Actor1.ComponentName,
                                         res.Actor2.ComponentName,
                                         displayString };

                ListViewItem item = new ListViewItem(stringArray);

                // The handlers and the comparer read the result back from Tag.
                item.Tag = res;

                mListView.Items.Add(item);
            }

            mListView.EndUpdate();
        }

        /// <summary>
        /// User has chosen one or more results to send to analysis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnOk_Click(object sender, EventArgs e)
        {
            // Export the results chosen
            List<InterferenceResult> selectedResults = new List<InterferenceResult>();

            foreach (ListViewItem item in mListView.Items)
            {
                if (item.Checked)
                {
                    selectedResults.Add(item.Tag as InterferenceResult);
                }
            }

            // Export happens only if at least one row is checked. The dialog closes either way.
            if (selectedResults.Count > 0)
            {
                mDisplayer.ExportResults(selectedResults);
            }

            // Closing raises FormClosed, which also closes the displayer. This happens for both OK
            // and Cancel.
            Close();
        }

        private void mBtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InterferenceResultsDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Close the displayer as well
            mDisplayer.Close();
        }

        /// <summary>
        /// User has made new selections from ListVIew
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. An empty selection clears the
            // overlay, for example while the selection moves from one row to another.
            if (mListView.SelectedItems.Count == 0)
            {
                mDisplayer.ClearResults(false);
                return;
            }

            List<InterferenceResult> resultsToDisplay = new List<InterferenceResult>();

            foreach (ListViewItem item in mListView.SelectedItems)
            {
                InterferenceResult result = item.Tag as InterferenceResult;

                resultsToDisplay.Add(result);
            }

            // Now show the interference results overlay
            mDisplayer.DisplayResults(resultsToDisplay);
        }
        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// User has changed the 'show all previews" checkbox
        /// </summary>
        private void mChkShowAll_CheckedChanged(object sender, EventArgs e)
        {
            mDisplayer.ShowAllPreviews(mChkShowAll.Checked);
        }

        /// <summary>
        /// The user has checked or unchecked an item. If the item is zero volume, don't let them check it
        /// </summary>
        private void mListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ListViewItem item = mListView.Items[e.Index];
            InterferenceResult result = item.Tag as InterferenceResult;

            // Zero-volume results can never be kept: the pending check is reverted. The displayer
            // is still told with false.
            if (result.InterferenceVolume == 0.0)
                    e.NewValue = CheckState.Unchecked;

            List<InterferenceResult> results = new List<InterferenceResult>();
            results.Add(result);
            // ItemCheck fires before item.Checked changes, so the new state must be read from
            // e.NewValue and not from the item.
            mDisplayer.KeepInterference(results, (e.NewValue == CheckState.Checked) ? true : false);
        }

        // This method taken from http://msdn.microsoft.com/en-us/library/ms996467.aspx
        // which has sample code for several different ways to sort ListView columns
        private void mListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that was clicked last.
            // If so, reverse the sort order. If not, sort the newly-clicked column in ascending order.
            if (e.Column != mSortColumn)
            {
                // Set the sort column to the new column.
                mSortColumn = e.Column;
                // Set the sort order to ascending by default.
                mListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (mListView.Sorting == SortOrder.Ascending)
                    mListView.Sorting = SortOrder.Descending;
                else
                    mListView.Sorting = SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            mListView.ListViewItemSorter = new ListViewItemComparer(e.Column, mListView.Sorting);
            mListView.Sort();
        }

        // This class comes from http://msdn.microsoft.com/en-us/library/ms996467.aspx
        // It is called by the Sort method based on sorting options specified
        // in the mListView_ColumnClick
        private class ListViewItemComparer : System.Collections.IComparer
        {
            private int col;

            private SortOrder mOrderToSort;

            public ListViewItemComparer()
            {
                col = 0;
            }
            public ListViewItemComparer(int column, SortOrder orderToSort)
            {
                col = column;
                mOrderToSort = orderToSort;
            }

            // Required by IComparer
            public int Compare(object x, object y)
            {
                // This method's semantics are to return -1 if x belongs before y, 1 if x belongs after y,
                // and 0 if they're equal in importance,
                // according to how you're sorting.
                int answer = -1;

                ListViewItem xItem = x as ListViewItem;
                ListViewItem yItem = y as ListViewItem;

                // Column 0 holds only the check box. When ascending, unchecked rows come before
                // checked ones.
                if (col == 0)
                {
                    if (xItem.Checked == yItem.Checked)
                        answer = 0;
                    else if (xItem.Checked && !yItem.Checked)
                        answer = 1;
                    else
                        answer = -1;  // If !xItem.Checked then it belongs before a checked item
                }
                else if (col == InterferenceResultsDialog.sVolumeColumn)
                {
                    // Sorting numerically because the lexical method doesn't give the expected sort due to differing digits
                    InterferenceResult xResult = xItem.Tag as InterferenceResult;
                    InterferenceResult yResult = yItem.Tag as InterferenceResult;

                    // Compares the stored volume in meters from Tag, not the rounded display text.
                    // Compared as text, "12.5" would sort before "9.1".
                    if (xResult.InterferenceVolume == yResult.InterferenceVolume)
                        answer = 0;
                    else if (xResult.InterferenceVolume > yResult.InterferenceVolume)
                        answer = 1;
                    else
                        answer = -1;
                }
                else
                {
                    // This is a plain text comparison, so "Interference 10" sorts before
                    // "Interference 2".
                    answer = String.Compare(xItem.SubItems[col].Text, yItem.SubItems[col].Text);
                }

                // When descending, the comparison is negated. The parameterless constructor leaves
                // the order at None, which keeps ascending results.
                if (mOrderToSort == SortOrder.Descending)
                    answer *= -1;

                return answer;
            }
        }

        /// <summary>
        /// User has changed the CheckAll value
        /// </summary>
        private void mChkKeepAll_CheckedChanged(object sender, EventArgs e)
        {
            // Detach the per-item handler while checking in bulk, so it does not call
            // KeepInterference once per row. The single call after the loop covers every changed
            // row instead. It must be reattached after the loop, or later clicks by the user would
            // stop reaching the displayer.
            mListView.ItemCheck -= new ItemCheckEventHandler(mListView_ItemCheck);

            mListView.BeginUpdate();

            List<InterferenceResult> results = new List<InterferenceResult>();

            foreach (ListViewItem item in mListView.Items)
            {
                InterferenceResult result = item.Tag as InterferenceResult;

                // Pairwise interferences with 0 volume are never checked
                if (result.InterferenceVolume != 0.0)
                {
                    item.Checked = mChkKeepAll.Checked;
                    results.Add(result);
                }
            }

            mListView.EndUpdate();

            mListView.ItemCheck += new ItemCheckEventHandler(mListView_ItemCheck);

            mDisplayer.KeepInterference(results, mChkKeepAll.Checked);
        }
    }
}
