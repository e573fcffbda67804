/*
 * Part of the wizard form: the page and run-state enumerations, the exit and help handlers,
 * sorting of the targets list view and switching the busy cursor. While a run is paused, Exit only
 * sets ProcessStatus to sExiting; in every other state it closes the form. Help picks its topic
 * from the selected tab page. A column click works out the sort direction and installs a
 * ListViewItemComparer, which sorts by that column's subitem text.
 */
using Inventor;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Inventor;
using System.Collections;
using stdole;


namespace Drawing_Resource_Transfer_Wizard
{
	public partial class DRTransferWizard
	{
		private enum TabPageEnum
		{
			IntroPage,
			SourceSelectionPage,
			TargetSelectionPage,
			OptionPage,
			SummaryPage,
			ProgressPage,
			CompletePage
		}

		enum ProcessStatusEnum
		{
			sNotStarted,
			sProcessing,
			sPausing,
			sPaused,
			sExiting,
			sFinished
		}

		private void MoveFocusFromTabCtrl(bool Forward)
		{
			// The arguments mean forward or backward, tab stops only, nested controls included and
			// no wrapping; the returned flag is not used.
			bool SelectNextControlRetVal = this.SelectNextControl(TabControlWizard, Forward, true, true, false);
		}

		private void ExitButton_Click(System.Object sender, System.EventArgs e)
		{
			// While paused, the form stays open; only the status changes.
			if( ProcessStatus == ProcessStatusEnum.sPaused)
				ProcessStatus = ProcessStatusEnum.sExiting;
			else
				Close();
		}

		private void SetStatusText(ref string str)
		{
			StatusBarPanel1.Text = str;
		}

		private void ClearStatusText()
		{
			StatusBarPanel1.Text = string.Empty;
		}


		private void ShowHelpHelper()
		{
			try
			{
				string HelpTopic = string.Empty;

				// A tab that matches none of the pages returns without showing help.
				if (TabControlWizard.SelectedTab == TabPageWelcome)
					HelpTopic = c_HelpIntroPage;
				else if (TabControlWizard.SelectedTab == TabPageSource)
					HelpTopic = c_HelpSourceSelectionPage;
				else if (TabControlWizard.SelectedTab == TabPageTarget)
					HelpTopic = c_HelpTargetSelectionPage;
				else if (TabControlWizard.SelectedTab == TabPageOptions)
					HelpTopic = c_HelpOptionsPage;
				else if (TabControlWizard.SelectedTab == TabPageSummary)
					HelpTopic = c_HelpSummaryPage;
				else if (TabControlWizard.SelectedTab == TabPageProgress)
					HelpTopic = c_HelpProgressPage;
				else if (TabControlWizard.SelectedTab == TabPageComplete)
					HelpTopic = c_HelpCompletePage;
				else
					return;

				// Help is shown only when the application reference is set; any exception from the
				// help call is swallowed.
				if (InvAppr != null)
					InvAppr.DisplayHelpTopic(ref HelpFile, ref HelpTopic);
			}
			catch (System.Exception)
			{
			}
		}

		private void WizardHelpButton_Click(System.Object sender, System.EventArgs e)
		{
			ShowHelpHelper();
		}

		private void MyBase_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs e)
		{
			ShowHelpHelper();
			// Marking the event handled stops it from passing on to the parent control.
			e.Handled = true;
		}
		#region ListViewTargets

		private void ListViewTargets_ColumnClick(object o, ColumnClickEventArgs e)
		{
			// Clicking the same column again flips the direction, while a new column starts
			// ascending; for example, two clicks on column 2 give ascending, then descending.
			if (e.Column == lastColumnSorted)
				SortOrderAscending = !SortOrderAscending;
			else
				SortOrderAscending = true;

			SortOrder order;
			if (SortOrderAscending)
				order = SortOrder.Ascending;
			else
				order = SortOrder.Descending;

			SortListViewTargets(e.Column, order);
		}

		private void SortListViewTargets(int SortedColumnIdx, SortOrder SortedOrder)
		{
			// Set the cursor to busy
			SetCursor(true);
			// Assigning ListViewItemSorter makes the ListView sort its items straight away with
			// this comparer.
			this.ListViewTargets.ListViewItemSorter = new ListViewItemComparer(SortedColumnIdx, SortedOrder == SortOrder.Ascending);
			lastColumnSorted = SortedColumnIdx;
			LViewUtil.UpdateHeader(this.ListViewTargets, lastColumnSorted, SortedOrder);
			lastColumnSortedOrder = SortedOrder;

			SetCursor(false);
		}
		#endregion

		#region DoEvents
		public delegate void SetCursorCallback(bool isBusy);
		public void SetCursor(bool isBusy)
		{
			// Invoke runs GlobalCursor on the form's UI thread and waits for it, so worker threads
			// can call this.
			this.Invoke((SetCursorCallback)GlobalCursor, isBusy);
		}

		public void GlobalCursor(bool isBusy)
		{
			if (isBusy)
			{
				Cursor.Current = Cursors.WaitCursor;
				TabControlWizard.Cursor = Cursors.WaitCursor;
				TextBoxProgress.Cursor = Cursors.WaitCursor;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				TabControlWizard.Cursor = Cursors.Default;
				// The progress box goes back to the I-beam, its normal text cursor, not the arrow.
				TextBoxProgress.Cursor = Cursors.IBeam;
			}
		}



		#endregion
	}


	internal class ListViewItemComparer : IComparer
	{
		private int col = -1;
		private bool ascending = true;
		public ListViewItemComparer(int col, bool ascending)
		{
			this.col = col;
			this.ascending = ascending;
		}
		public int Compare(object x, object y)
		{
			// Compares the text of the chosen subitem using the current culture; for example, "a"
			// against "b" gives a negative result.
			int returnVal = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
			// Negating the result reverses the order, so "a" against "b" becomes positive and "b"
			// sorts first.
			if (!ascending)
				returnVal = 0 - returnVal;
			return returnVal;
		}
	}
}
