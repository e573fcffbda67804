using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace GBClassLib
{
	/// <summary>
	/// Dialog listing the custom iProperty columns of the BOM, one row each (name, type text).
	/// The last row is the empty click target; typing a name into it adds a row. A row's Tag is
	/// the property ID of a known custom iProperty with that name (0 for a new one).
	/// </summary>
	public class AddCustomIPropColumns : Form
	{
		public TreeList customIPropColumns;
		private Button okButton;
		private Button cancelButton;
		private LoadStringFromResourceMethod LoadStringFromResource;
		// name -> { propID, propType } of the custom iProperties the host reported
		private Hashtable m_customIProps = new Hashtable();

		internal AddCustomIPropColumns(LoadStringFromResourceMethod loadStringFromResource)
		{
			LoadStringFromResource = loadStringFromResource;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			customIPropColumns = new TreeList();
			okButton = new Button();
			cancelButton = new Button();
			((System.ComponentModel.ISupportInitialize)(customIPropColumns)).BeginInit();
			SuspendLayout();
			TreeListColumn nameColumn = customIPropColumns.Columns.Add();
			nameColumn.Caption = "Name";
			nameColumn.VisibleIndex = 0;
			TreeListColumn typeColumn = customIPropColumns.Columns.Add();
			typeColumn.Caption = "Type";
			typeColumn.VisibleIndex = 1;
			customIPropColumns.Location = new System.Drawing.Point(8, 8);
			customIPropColumns.Size = new System.Drawing.Size(376, 216);
			customIPropColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			customIPropColumns.CellValueChanged += new CellValueChangedEventHandler(customIPropColumns_CellValueChanged);
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new System.Drawing.Point(228, 232);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Text = "OK";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(308, 232);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Text = "Cancel";
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(392, 264);
			Controls.Add(customIPropColumns);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Custom iProperty Columns";
			((System.ComponentModel.ISupportInitialize)(customIPropColumns)).EndInit();
			ResumeLayout(false);
		}

		public void AddCustomIProp(string name, int propID, int propType)
		{
			m_customIProps[name] = new int[] { propID, propType };
		}

		/// <summary>
		/// The type code of the named custom iProperty, or -1 when the host did not report it.
		/// </summary>
		public int FindCustomIProp(string name)
		{
			int[] prop = m_customIProps[name] as int[];
			return prop == null ? -1 : prop[1];
		}

		/// <summary>
		/// Appends the empty row the user types a new column name into.
		/// </summary>
		public void InsertClickTarget()
		{
			customIPropColumns.AppendNode(new object[] { "", LoadStringFromResource(15) }, null);
		}

		private void customIPropColumns_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column.AbsoluteIndex != 0)
				return;
			int[] prop = m_customIProps[Convert.ToString(e.Value)] as int[];
			e.Node.Tag = prop == null ? 0 : prop[0];
			if (prop != null)
			{
				e.Node.SetValue(1, TypeText(prop[1]));
			}
			// Naming the click target turns it into a row and adds a new click target.
			if (e.Node == customIPropColumns.Nodes[customIPropColumns.Nodes.Count - 1] && Convert.ToString(e.Value) != "")
			{
				InsertClickTarget();
			}
		}

		private string TypeText(int propType)
		{
			switch (propType)
			{
				case 64: return LoadStringFromResource(16);
				case 5: return LoadStringFromResource(17);
				case 11: return LoadStringFromResource(18);
				default: return LoadStringFromResource(15);
			}
		}
	}
}
