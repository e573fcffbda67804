using System.Windows.Forms;
using Autodesk.JalbeMex.StyleManager;

namespace StyleLibraryManager
{
	public partial class DeepStylesDialog
	{
		/// <summary>
		/// A second click on the sorted column turns the order round; another column starts
		/// ascending.
		/// </summary>
		private void DeepStylesListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == this.lastColumnSorted && this.columnSortOrder == FileListSortOrder.Ascending)
				this.columnSortOrder = FileListSortOrder.Descending;
			else
				this.columnSortOrder = FileListSortOrder.Ascending;
			this.lastColumnSorted = e.Column;
			this.DeepStylesListView.ListViewItemSorter = new ListViewItemComparer(e.Column, this.columnSortOrder == FileListSortOrder.Ascending);
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			string helpFileName = Utilities.HelpFileName;
			string helpPage = HelpPage;
			Utilities.DisplayHelpTopic(ref helpFileName, ref helpPage);
		}

		private void MyBase_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.HelpButton_Click(sender, hlpevent);
			hlpevent.Handled = true;
		}
	}
}
