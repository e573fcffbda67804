/*
 * Shows the owner's model tree as a flat, sortable list view with one checkable row for each
 * distinct file id. When the view is first activated, PopulateViewModel walks the model
 * recursively and groups non-assembly models by Identifier.File. It then adds one row per group,
 * and the row's Tag holds that group's list. Later activations only refresh each row's check state
 * from its models. A check change on a row is passed up through OnNodeStateChanged with the
 * group's first model. A column click sorts rows by that column's text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Connectivity.Explorer.Document.Objects;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Summary description for HierarchyListView.
	/// </summary>
	public class HierarchyListView : NodeControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView m_listView;
		private System.Windows.Forms.ColumnHeader fileNameColumnHeader;
		private System.Windows.Forms.ColumnHeader vaultFolderColumnHeader;
		private System.Windows.Forms.ColumnHeader workingFolderColumnHeader;

		/// <summary>
		/// Orders rows by the culture-sensitive string comparison of one column's subitem text,
		/// ascending only.
		/// </summary>
		internal class ListViewSorter : IComparer
		{
			private int m_columnToSortOn;

			public ListViewSorter(int columnToSortOn)
			{
				m_columnToSortOn = columnToSortOn;
			}

			public int Compare(object x, object y)
			{
				ListViewItem xItem = x as ListViewItem;
				ListViewItem yItem = y as ListViewItem;

				return String.Compare(xItem.SubItems[m_columnToSortOn].Text, yItem.SubItems[m_columnToSortOn].Text);
			}
		}

		/// <summary>
		/// Gives the list view the Explorer visual style; it is called at the end of
		/// InitializeComponent, where reading Handle creates the window.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern int SetWindowTheme(System.IntPtr hWnd, string pszSubAppName, string pszSubIdList);

		private HierarchyViewControl m_owner;

		private System.Windows.Forms.ToolTip m_toolTip;
		private ListViewItem m_lastListViewItem;
		/// <summary>
		/// -1 means the cursor was over no column of a row at the last mouse move.
		/// </summary>
		private int m_lastListViewCol = -1;

		public HierarchyListView(HierarchyViewControl owner)
		{
			m_owner = owner;

			InitializeComponent();

            // Load the component strings
            System.Resources.ResourceManager viewStrings = new System.Resources.ResourceManager(typeof(HierarchyListView));

            // Load text strings into the display columns
            string[] columnHeadings = { "fileNameColumnHeader.Text",
                                         "vaultFolderColumnHeader.Text",
                                          "workingFolderColumnHeader.Text" };
            // The three keys line up by position with the three columns built in
            // InitializeComponent, and they replace the header texts with strings for the current
            // UI culture.
            for (int i=0; i<this.m_listView.Columns.Count; i++)
            {
                System.Windows.Forms.ColumnHeader col = this.m_listView.Columns[i];
                col.Text = viewStrings.GetString(columnHeadings[i], System.Threading.Thread.CurrentThread.CurrentUICulture);
            }

			m_listView.SmallImageList = m_owner.ImageList;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HierarchyListView));
            this.m_listView = new System.Windows.Forms.ListView();
            this.fileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.vaultFolderColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.workingFolderColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // m_listView
            // 
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileNameColumnHeader,
            this.vaultFolderColumnHeader,
            this.workingFolderColumnHeader});
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.Name = "m_listView";
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.m_listView_ItemCheck_1);
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // fileNameColumnHeader
            // 
            resources.ApplyResources(this.fileNameColumnHeader, "fileNameColumnHeader");
            // 
            // vaultFolderColumnHeader
            // 
            resources.ApplyResources(this.vaultFolderColumnHeader, "vaultFolderColumnHeader");
            // 
            // workingFolderColumnHeader
            // 
            resources.ApplyResources(this.workingFolderColumnHeader, "workingFolderColumnHeader");
            // 
            // HierarchyListView
            // 
            this.Controls.Add(this.m_listView);
            this.Name = "HierarchyListView";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.HierarchyListView_Load);
            this.ResumeLayout(false);
            SetWindowTheme(this.m_listView.Handle, "explorer", null);
		}
		#endregion

		private void HierarchyListView_Load(object sender, System.EventArgs e)
		{
			if (!DesignMode)
			{
				// Runs only at run time, not in the designer; AdjustColumnWidth then sets every
				// column to 100 pixels.
				m_listView.LargeImageList = new ImageList();
				AdjustColumnWidth();
			}
		}

		private void m_listView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string toolTip = String.Empty;
			int colIndex = -1;

			ListViewItem listViewItem = m_listView.GetItemAt(e.X, e.Y);
			if (listViewItem != null)
			{				
				// Column widths are added from left to right until they pass the cursor; with
				// widths 100, 100, 100 and X = 150 the sums are 100 and then 200, so column 1 is
				// chosen.
				int width = 0;
				foreach (ColumnHeader columnHeader in m_listView.Columns)
				{
					width += columnHeader.Width;
					if (e.X <= width)
					{ 
						colIndex = columnHeader.Index;
						toolTip = listViewItem.SubItems[colIndex].Text;
						break;
					}
				}
			}

			// The tooltip is set again only when the cursor reaches a different row or column, not
			// on every mouse move.
			if (!ReferenceEquals(m_lastListViewItem, listViewItem) || m_lastListViewCol != colIndex)
			{
				m_toolTip.SetToolTip(m_listView, toolTip);
			}

			m_lastListViewItem = listViewItem;
			m_lastListViewCol = colIndex;

		}
		private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Assigning a new sorter re-sorts the items at once; clicking the same column again
			// sorts it the same way.
			m_listView.ListViewItemSorter = new ListViewSorter(e.Column);
		}

		protected override void PopulateViewModel()
		{
			m_listView.BeginUpdate();

			if (m_listView.Items.Count == 0)
			{
				// Get our model
				IModel model = m_owner.Model;
				// The check handler is unhooked while rows are built, so check states taken from
				// the models are not reported back as changes.
				m_listView.ItemCheck -= new ItemCheckEventHandler( m_listView_ItemCheck_1 );

				Hashtable fileIdToIModelsMap = new Hashtable();
				CreateFileIdToIModelsMap(model, ref fileIdToIModelsMap);
				PopulateView(fileIdToIModelsMap);
				m_listView.ItemCheck += new ItemCheckEventHandler( m_listView_ItemCheck_1 );
			}
			else // just update checked
			{
				UpdateView();
			}

			m_listView.EndUpdate();
		}

		private void PopulateView(Hashtable fileIdToIModelsMap)
		{
			// Hashtable values come in no set order, so row order does not follow the tree; the
			// group's first model supplies the row's texts.
			foreach (List<IModel> modelsWithSameID in fileIdToIModelsMap.Values)
			{
				IModel model = modelsWithSameID[0];
				Stack paths = new Stack();
				// Names are pushed from the model up to the root, so the stack lists them root
				// first; a model B.dwg under A.dwg gives "A.dwg/B.dwg" in the second column.
				ExtractFilePathName(model, ref paths);
				string filename = CreateFileName(paths);
				
				// Create the item
				string[] subitems = new string[] { model.FileName, filename, model.WorkingFolder };
				ListViewItem newItem = new ListViewItem( subitems, 0);
				// Replaces the image index 0 passed to the constructor with the file-node image.
				newItem.ImageIndex = HierarchyViewControl.GetImageIndex(NodeType.File);
				newItem.Tag = modelsWithSameID;
				newItem.Checked = IsItemChecked(modelsWithSameID);
				
				if (!model.Enabled)
				{
					newItem.ForeColor = DisabledForeColor;
					newItem.Focused = false;
				}
				m_listView.Items.Add(newItem);
			}
		}

		/// <summary>
		/// A row counts as checked when any model in its group is checked; an empty group gives
		/// false.
		/// </summary>
		private bool IsItemChecked( List<IModel> listIModel)
		{
			bool isChecked = false;
			foreach (IModel model in  listIModel)
			{
				if (model.Checked)
				{
					isChecked = true;
					break;
				}
			}
			return isChecked;
		}

		private void UpdateView()
		{
			foreach (ListViewItem item in m_listView.Items)
			{
			    item.Checked = IsItemChecked((List<IModel>)item.Tag);
			}
		}

		private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection selectedItems = m_listView.SelectedItems;

			foreach (ListViewItem listItem in selectedItems)
			{
				if (!((IModel)listItem.Tag).Enabled)
				{
					m_listView.SelectedItems.Clear();
					break;
				}
			}
		}

		private void ExtractFilePathName(IModel model, ref Stack paths)
		{
			paths.Push(model.FileName);

			if (model.Parent != null)
			{
				ExtractFilePathName(model.Parent, ref paths);
			}
		}

		/// <summary>
		/// Each name is followed by '/' and the last one is removed; this needs at least one name,
		/// which ExtractFilePathName always supplies.
		/// </summary>
		private string CreateFileName(IEnumerable paths)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			IEnumerator it = paths.GetEnumerator();
			
			while (it.MoveNext())
			{
				sb.Append((string)it.Current);
				sb.Append('/');
			}

			sb.Remove(sb.Length-1,1);
			return sb.ToString();
		}

		#region NodeControl implementation

		public override void ActivateView()
		{
			PopulateViewModel();
			base.ActivateView ();
		}
		#endregion

		private void m_listView_ItemCheck_1(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			 List<IModel> models = m_listView.Items[e.Index].Tag as List<IModel>;
					
			if( null != models)
			{
				IModel model = models[0];
				if (!model.Enabled)
				{
					// The row keeps its state, but the change is still reported below with that
					// unchanged state.
					e.NewValue = e.CurrentValue; // dont want to check disabled item, recall here to get around standard listview process
				}
				OnNodeStateChanged( this,
					new NodeStateChangedEventArgs(model, e.NewValue == CheckState.Checked));
			}
		}

		private void AdjustColumnWidth()
		{
			// Set every column to a width of 100.
			ListView.ColumnHeaderCollection colHeaders = m_listView.Columns;
			foreach(ColumnHeader colHdr in colHeaders)
			{
				colHdr.Width = 100;
			}
		}

		/// <summary>
		/// Walks the whole subtree and collects the file ids of checked models as keys, so a file
		/// checked in several places appears only once.
		/// </summary>
		private void ExtractCheckedItemFileId(IModel model, ref Hashtable listFileId)
		{
			if (model.Checked)
			{
				// Since we are using a Hashtable for fast lookups, we do not add an object here (actually the value is unused in this context)
				listFileId[model.Identifier.File] = null;
			}

			IEnumerator it = model.ChildrenIterator;
			while (it.MoveNext())
			{
				IModel subModel = (IModel)it.Current;
				ExtractCheckedItemFileId(subModel, ref listFileId);
			}
		}

		private void CreateFileIdToIModelsMap(IModel model, ref Hashtable fileIdToIModelsMap)
		{          
			List<IModel> sameFileModels;
			
			// Assembly models get no row, but their children are still visited below.
			if (model.Type != ModelType.Assembly)
			{
				ulong fileIdOfCurrentModel = model.Identifier.File;
				if (fileIdToIModelsMap.Contains(fileIdOfCurrentModel))
				{
					sameFileModels = (List<IModel>)fileIdToIModelsMap[fileIdOfCurrentModel];
				}
				else
				{
					sameFileModels = new List<IModel>();
					fileIdToIModelsMap.Add(fileIdOfCurrentModel, sameFileModels);
				}
                		
				// Two references to file id 7 anywhere in the tree end up in the same list and so
				// share one row.
				sameFileModels.Add(model);
			}

			IEnumerator it = model.ChildrenIterator;
			while (it.MoveNext())
			{
				IModel subModel = (IModel)it.Current;
				CreateFileIdToIModelsMap(subModel, ref fileIdToIModelsMap);
			}
		}

	}
}
