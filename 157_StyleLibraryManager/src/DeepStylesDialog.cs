/*
 * A modal WinForms dialog lists styles in a four-column list view (name, path, type, action) and
 * lets the user mark each row Yes or No, either one action cell at a time or all rows at once with
 * two buttons. Each row's Tag is an object that is read and written only through Visual Basic late
 * binding; it holds a ListAction value and a Style whose StyleCollection.Name.Text and Name.Text
 * identify it. Clicking an action cell toggles that row and copies its new action to every row
 * with the same collection name and style name. The control properties rewire their event handlers
 * whenever a control is assigned, so the handlers are attached as InitializeComponent builds the
 * form.
 */
using System;
using Microsoft.VisualBasic;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

using Autodesk.JalbeMex;
using Autodesk.JalbeMex.StyleManager;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;

namespace StyleLibraryManager
{
	public partial class DeepStylesDialog : System.Windows.Forms.Form
	{
		public DeepStylesDialog() : base()
		{
			this.HelpRequested += new HelpEventHandler(this.MyBase_HelpRequested);
			// m_SlmResources reads the "StyleLibraryManager.Resources" set from this assembly,
			// which is a different source from the StyleResources used by SafeLoadString.
			this.StyleList = new Microsoft.VisualBasic.Collection();
			this.m_SlmResources = new System.Resources.ResourceManager("StyleLibraryManager.Resources", System.Reflection.Assembly.GetExecutingAssembly());
			// Sort state starts on column 0 (name), descending.
			this.lastColumnSorted = 0;
			this.columnSortOrder = DeepStylesDialog.FileListSortOrder.Descending;

			RxInventorUtilitiesInterop.Utilities invUtils;
			Guid utilitiesClsid = new Guid("E1C85E9F-60B2-4007-80C3-2C5E09474C3B");
			invUtils = new RxInventorUtilitiesInterop.Utilities();
			// Both cultures come from the host's locale name and are set before
			// InitializeComponent, so its resource lookups, which use CurrentUICulture, resolve
			// against that locale.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(invUtils.CurrentLocaleName);
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(invUtils.CurrentLocaleName);

			InitializeComponent();
		}

		#region Constants and Types

		const string HelpPage = "StyleLibraryManager_ManageStyleDialog_Dialog.htm";

		/// <summary>
		/// The values are list-view column indexes and follow the order in which the headers are
		/// added in InitializeComponent. The action column's index 3 is also written as a literal
		/// in the click and all-rows handlers, so reordering the columns means changing those
		/// handlers too.
		/// </summary>
		public enum eListColumns : int
		{
			eNameColumn = 0,
			ePathColumn = 1,
			eTypeColumn = 2,
			eActionColumn = 3
		}

		/// <summary>
		/// This is the value kept in each row Tag's ListAction and shown as the localized Yes or No
		/// text in the action column.
		/// </summary>
		public enum eListActions : int
		{
			eYesAction = 0,
			eNoAction = 1
		}
		#endregion

		#region Variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox _DeepStylesGroupBox;
		private System.Windows.Forms.ListView _DeepStylesListView;
		private System.Windows.Forms.Button _DeepStylesOkBtn;
		private System.Windows.Forms.Button _DeepStylesCancelBtn;
		private System.Windows.Forms.Button _DeepStylesNoToAllBtn;
		private System.Windows.Forms.Button _DeepStylesYesToAllBtn;
		private System.Windows.Forms.Label _DeepStylesMessageLabel;
		private System.Windows.Forms.ColumnHeader _DeepStyleListNameHeader;
		private System.Windows.Forms.ColumnHeader _DeepStyleTypeHeader;
		private System.Windows.Forms.ColumnHeader _DeepStyleOverwriteHeader;
		private System.Windows.Forms.Button _DeepStylesHelpButton;
		private System.Windows.Forms.ColumnHeader _DeepStylePathHeader;
		private System.Windows.Forms.ToolTip _ToolTip1;

		Microsoft.VisualBasic.Collection StyleList;
		public System.Resources.ResourceManager m_SlmResources;
		int lastColumnSorted;
		FileListSortOrder columnSortOrder;

		private enum FileListSortOrder
		{
			NoSort,
			Ascending,
			Descending
		}

		/// <summary>
		/// Builds each sort key by joining subitem texts from column col down to column 0, so the
		/// chosen column dominates and the earlier columns break ties. For example, with col 1, a
		/// row with Name "B" and Path "C:\x" gets the key "C:\xB". A descending sort negates the
		/// culture-sensitive String.Compare. col must be a valid subitem index for both items, or
		/// SubItems[i] throws.
		/// </summary>
		public class ListViewItemComparer : IComparer
		{
			private int col;
			private bool ascending;
			public ListViewItemComparer(int col, bool ascending)
			{
				this.col = col;
				this.ascending = ascending;
			}
			public int Compare(object x, object y)
			{
				string s1, s2;
				s1 = "";
				s2 = "";
				for (int i = col; i >= 0; i += -1)
				{
					s1 += ((ListViewItem)x).SubItems[i].Text;
					s2 += ((ListViewItem)y).SubItems[i].Text;
				}
				if (ascending == true)
				{
					return String.Compare(s1, s2);
				}
				else
				{
					return -String.Compare(s1, s2);
				}
			}
		}
		#endregion

		/// <summary>
		/// Four 32-bit fields in Win32 RECT order, passed by reference so the receiving window can
		/// fill them in.
		/// </summary>
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		[DllImport("user32.dll")]
		private static extern Int32 SendMessage(IntPtr hWnd, int wMsg, int wParam, ref RECT lParam);

		#region Properties

		virtual internal System.Windows.Forms.GroupBox DeepStylesGroupBox
		{
			get
			{
				return this._DeepStylesGroupBox;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStylesGroupBox = value;
			}
		}

		virtual internal System.Windows.Forms.ListView DeepStylesListView
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this._DeepStylesListView;
			}
			[System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// The delegates are rebuilt on every set. Removing a freshly made delegate still
				// detaches the old one because delegate equality compares target and method.
				// Whatever list view is assigned, including the one created in
				// InitializeComponent, therefore ends up with exactly these column-click and click
				// handlers.
				ColumnClickEventHandler eventHandler = new ColumnClickEventHandler(this.DeepStylesListView_ColumnClick);
				EventHandler eventHandler1 = new EventHandler(this.DeepStylesListView_Click);
				if (this._DeepStylesListView != null)
				{
					this._DeepStylesListView.ColumnClick -= eventHandler;
					this._DeepStylesListView.Click -= eventHandler1;
				}
				this._DeepStylesListView = value;
				if (this._DeepStylesListView != null)
				{
					this._DeepStylesListView.ColumnClick += eventHandler;
					this._DeepStylesListView.Click += eventHandler1;
				}
			}
		}

		virtual internal System.Windows.Forms.Button DeepStylesOkBtn
		{
			get
			{
				return this._DeepStylesOkBtn;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStylesOkBtn = value;
			}
		}

		virtual internal System.Windows.Forms.Button DeepStylesCancelBtn
		{
			get
			{
				return this._DeepStylesCancelBtn;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStylesCancelBtn = value;
			}
		}

		virtual internal System.Windows.Forms.Button DeepStylesNoToAllBtn
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this._DeepStylesNoToAllBtn;
			}
			[System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Uses the same detach-then-attach swap, so a replacement button takes over the
				// No-to-all handler.
				EventHandler eventHandler = new EventHandler(this.DeepStylesNoToAllBtn_Click);
				if (this._DeepStylesNoToAllBtn != null)
				{
					this._DeepStylesNoToAllBtn.Click -= eventHandler;
				}
				this._DeepStylesNoToAllBtn = value;
				if (this._DeepStylesNoToAllBtn != null)
				{
					this._DeepStylesNoToAllBtn.Click += eventHandler;
				}
			}
		}

		virtual internal System.Windows.Forms.Button DeepStylesYesToAllBtn
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this._DeepStylesYesToAllBtn;
			}
			[System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.DeepStylesYesToAllBtn_Click);
				if (this._DeepStylesYesToAllBtn != null)
				{
					this._DeepStylesYesToAllBtn.Click -= eventHandler;
				}
				this._DeepStylesYesToAllBtn = value;
				if (this._DeepStylesYesToAllBtn != null)
				{
					this._DeepStylesYesToAllBtn.Click += eventHandler;
				}
			}
		}

		virtual internal System.Windows.Forms.Label DeepStylesMessageLabel
		{
			get
			{
				return this._DeepStylesMessageLabel;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStylesMessageLabel = value;
			}
		}

		virtual internal System.Windows.Forms.ColumnHeader DeepStyleListNameHeader
		{
			get
			{
				return this._DeepStyleListNameHeader;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStyleListNameHeader = value;
			}
		}

		virtual internal System.Windows.Forms.ColumnHeader DeepStyleTypeHeader
		{
			get
			{
				return this._DeepStyleTypeHeader;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStyleTypeHeader = value;
			}
		}

		virtual internal System.Windows.Forms.ColumnHeader DeepStyleOverwriteHeader
		{
			get
			{
				return this._DeepStyleOverwriteHeader;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStyleOverwriteHeader = value;
			}
		}

		virtual internal System.Windows.Forms.Button DeepStylesHelpButton
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this._DeepStylesHelpButton;
			}
			[System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = new EventHandler(this.HelpButton_Click);
				if (this._DeepStylesHelpButton != null)
				{
					this._DeepStylesHelpButton.Click -= eventHandler;
				}
				this._DeepStylesHelpButton = value;
				if (this._DeepStylesHelpButton != null)
				{
					this._DeepStylesHelpButton.Click += eventHandler;
				}
			}
		}

		virtual internal System.Windows.Forms.ColumnHeader DeepStylePathHeader
		{
			get
			{
				return this._DeepStylePathHeader;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._DeepStylePathHeader = value;
			}
		}

		virtual internal System.Windows.Forms.ToolTip ToolTip1
		{
			get
			{
				return this._ToolTip1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ToolTip1 = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// components owns the ToolTip, so disposing the container releases it. The null check
		/// covers disposal before InitializeComponent has run.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads a parameterless property by name at run time, because row Tags and their styles
		/// are typed as object. A missing property surfaces as an exception from the binder.
		/// </summary>
		private static object GetLateProperty(object instance, string propertyName)
		{
			return NewLateBinding.LateGet(instance, null, propertyName, new object[0], null, null, null);
		}

		private void DeepStylesListView_Click(object sender, System.EventArgs e)
		{
			// Cursor.Position is in screen coordinates. Converting it lets GetItemAt and the
			// subitem bounds be compared in the list's client coordinates.
			System.Drawing.Point p = this.DeepStylesListView.PointToClient(Cursor.Position);
			ListViewItem LVI = this.DeepStylesListView.GetItemAt(p.X, p.Y);
			int iSubItemIndex = this.GetListViewSubItem(this.DeepStylesListView, p);
			string strToggleAction = string.Empty;
			// see if it was above the overwrite column
			if (iSubItemIndex == (int)eListColumns.eActionColumn && LVI != null)
			{
				// ConditionalCompareObjectEqual applies VB equality between the boxed Tag value
				// and the enum member. Only a Yes or No value is flipped.
				if (Operators.ConditionalCompareObjectEqual(GetLateProperty(LVI.Tag, "ListAction"), eListActions.eYesAction, false))
				{
					NewLateBinding.LateSetComplex(LVI.Tag, null, "ListAction", new object[] { eListActions.eNoAction }, null, null, false, true);
					strToggleAction = DeepStylesDialog.SafeLoadString("NoLiteral");
					LVI.SubItems[iSubItemIndex].Text = strToggleAction;
				}
				else if (Operators.ConditionalCompareObjectEqual(GetLateProperty(LVI.Tag, "ListAction"), eListActions.eNoAction, false))
				{
					NewLateBinding.LateSetComplex(LVI.Tag, null, "ListAction", new object[] { eListActions.eYesAction }, null, null, false, true);
					strToggleAction = DeepStylesDialog.SafeLoadString("YesLiteral");
					LVI.SubItems[iSubItemIndex].Text = strToggleAction;
				}
				// The loop also visits the clicked row, which just receives its own value again.
				// For example, two rows for "Standard" in collection "Dimension" flip together,
				// while "Standard" in collection "Text" is left alone.
				foreach (ListViewItem tempLVI in this.DeepStylesListView.Items)
				{
					object tempStyle = GetLateProperty(tempLVI.Tag, "Style");
					object clickedStyle = GetLateProperty(LVI.Tag, "Style");
					if (Operators.ConditionalCompareObjectEqual(GetLateProperty(GetLateProperty(GetLateProperty(tempStyle, "StyleCollection"), "Name"), "Text"), GetLateProperty(GetLateProperty(GetLateProperty(clickedStyle, "StyleCollection"), "Name"), "Text"), false)
						&& Operators.ConditionalCompareObjectEqual(GetLateProperty(GetLateProperty(tempStyle, "Name"), "Text"), GetLateProperty(GetLateProperty(clickedStyle, "Name"), "Text"), false))
					{
						// The clicked row's action is read after the toggle, so every matching row
						// ends with the same value and label.
						NewLateBinding.LateSetComplex(tempLVI.Tag, null, "ListAction", new object[] { GetLateProperty(LVI.Tag, "ListAction") }, null, null, false, true);
						tempLVI.SubItems[3].Text = strToggleAction;
					}
				}
			}
		}

		/// <summary>
		/// Returns the column index under pt for the row there: 0 when pt is left of subitem 1, and
		/// -1 when there is no row, no column matches, or anything throws. With no row at the
		/// point, the first selected row is used and its bounds are still tested against pt.X.
		/// </summary>
		public int GetListViewSubItem(ListView listView1, Point pt)
		{
			int functionReturnValue = 0;
			ListViewItem LVI = listView1.GetItemAt(pt.X, pt.Y);
			if ((LVI == null) && (listView1.SelectedItems.Count > 0))
				LVI = listView1.SelectedItems[0];
			functionReturnValue = -1;
			ListViewItem.ListViewSubItem lvit = null;
			try
			{
				if (LVI != null)
				{
					int i;
					for (i = 1; i <= checked(LVI.SubItems.Count - 1); i++)
					{
						lvit = LVI.SubItems[i];
						DeepStylesDialog.RECT rc = new DeepStylesDialog.RECT();
						// top carries the subitem index and left starts at 0 before the message is
						// sent. Afterwards the code treats left and right as subitem i's
						// horizontal span.
						rc.top = i;
						rc.left = 0;

						int r;
						r = SendMessage(listView1.Handle, 4152, LVI.Index, ref rc);

						// Example: subitem 1 spans X 120–240 and subitem 2 spans 240–300. Then X
						// 50 gives 0, X 130 gives 1, X 260 gives 2 and X 400 gives -1. At 240 both
						// spans include the point, and the earlier subitem wins because the loop
						// stops at the first match.
						if (pt.X < rc.left)
						{
							lvit = LVI.SubItems[0];
							functionReturnValue = 0;
							break;
						}
						if (pt.X >= rc.left & pt.X <= rc.right)
						{
							functionReturnValue = i;
							break;
						}
						// Clearing lvit marks this subitem as a miss, so a loop that ends without
						// a match is turned into -1 below. A row with only one subitem never
						// enters the loop and also yields -1.
						lvit = null;
					}
				}
				if ((lvit == null) || (LVI == null))
					functionReturnValue = -1;
			}
			catch (Exception)
			{
				functionReturnValue = -1;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Unlike a cell click, this sets every row, so rows sharing a style all end up Yes
		/// regardless of grouping.
		/// </summary>
		private void DeepStylesYesToAllBtn_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem LVI in this.DeepStylesListView.Items)
			{
				NewLateBinding.LateSetComplex(LVI.Tag, null, "ListAction", new object[] { eListActions.eYesAction }, null, null, false, true);
				LVI.SubItems[3].Text = DeepStylesDialog.SafeLoadString("YesLiteral");
			}
		}

		private void DeepStylesNoToAllBtn_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem LVI in this.DeepStylesListView.Items)
			{
				NewLateBinding.LateSetComplex(LVI.Tag, null, "ListAction", new object[] { eListActions.eNoAction }, null, null, false, true);
				LVI.SubItems[3].Text = DeepStylesDialog.SafeLoadString("NoLiteral");
			}
		}
		/// <summary>
		/// The Optional and DefaultParameterValue attributes let C# callers omit the three items,
		/// which then arrive as "". Because the ref arguments are this method's own local and
		/// parameters, reassignment by the callee cannot replace the shared StyleResources value or
		/// the caller's strings.
		/// </summary>
		private static string SafeLoadString(string strName, [System.Runtime.InteropServices.OptionalAttribute, System.Runtime.InteropServices.DefaultParameterValueAttribute("")] string item0, [System.Runtime.InteropServices.OptionalAttribute, System.Runtime.InteropServices.DefaultParameterValueAttribute("")] string item1, [System.Runtime.InteropServices.OptionalAttribute, System.Runtime.InteropServices.DefaultParameterValueAttribute("")] string item2)
		{
			System.Resources.ResourceManager resMgr = Autodesk.JalbeMex.StyleManager.StyleManager.StyleResources;
			return Autodesk.JalbeMex.StyleManager.Utilities.SafeLoadString(ref resMgr, ref strName, ref item0, ref item1, ref item2);
		}
		#endregion

		#region UI

		/// <summary>
		/// Controls are assigned through the properties rather than the fields, which is what
		/// attaches their event handlers. Geometry, text and state come from the DeepStylesDialog
		/// resources, and missing Location or Size entries fall back to empty values. The OK and
		/// Cancel buttons carry DialogResult OK and Cancel and are also the form's Accept and
		/// Cancel buttons, so Enter, Escape or either button closes the dialog with that result.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeepStylesDialog));
			this.DeepStylesOkBtn = new System.Windows.Forms.Button();
			this.DeepStylesCancelBtn = new System.Windows.Forms.Button();
			this.DeepStylesMessageLabel = new System.Windows.Forms.Label();
			this.DeepStylesGroupBox = new System.Windows.Forms.GroupBox();
			this.DeepStylesNoToAllBtn = new System.Windows.Forms.Button();
			this.DeepStylesListView = new System.Windows.Forms.ListView();
			this.DeepStyleListNameHeader = new System.Windows.Forms.ColumnHeader();
			this.DeepStylePathHeader = new System.Windows.Forms.ColumnHeader();
			this.DeepStyleTypeHeader = new System.Windows.Forms.ColumnHeader();
			this.DeepStyleOverwriteHeader = new System.Windows.Forms.ColumnHeader();
			this.DeepStylesYesToAllBtn = new System.Windows.Forms.Button();
			this.DeepStylesHelpButton = new System.Windows.Forms.Button();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.DeepStylesGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			//DeepStylesOkBtn
			//
			this.DeepStylesOkBtn.AccessibleDescription = resources.GetString("DeepStylesOkBtn.AccessibleDescription");
			this.DeepStylesOkBtn.AccessibleName = resources.GetString("DeepStylesOkBtn.AccessibleName");
			this.DeepStylesOkBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.Anchor")));
			this.DeepStylesOkBtn.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesOkBtn.BackgroundImage"));
			this.DeepStylesOkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.DeepStylesOkBtn.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.Dock")));
			this.DeepStylesOkBtn.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesOkBtn.Enabled"));
			this.DeepStylesOkBtn.FlatStyle = (System.Windows.Forms.FlatStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.FlatStyle")));
			this.DeepStylesOkBtn.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesOkBtn.Font"));
			this.DeepStylesOkBtn.Image = (System.Drawing.Image)(resources.GetObject("DeepStylesOkBtn.Image"));
			this.DeepStylesOkBtn.ImageAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.ImageAlign")));
			this.DeepStylesOkBtn.ImageIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.ImageIndex"));
			this.DeepStylesOkBtn.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.ImeMode")));
			this.DeepStylesOkBtn.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesOkBtn.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesOkBtn.Name = "DeepStylesOkBtn";
			this.DeepStylesOkBtn.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.RightToLeft")));
			this.DeepStylesOkBtn.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesOkBtn.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesOkBtn.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.TabIndex"));
			this.DeepStylesOkBtn.Text = resources.GetString("DeepStylesOkBtn.Text");
			this.DeepStylesOkBtn.TextAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesOkBtn.TextAlign")));
			this.ToolTip1.SetToolTip(this.DeepStylesOkBtn, resources.GetString("DeepStylesOkBtn.ToolTip"));
			this.DeepStylesOkBtn.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesOkBtn.Visible"));
			//
			//DeepStylesCancelBtn
			//
			this.DeepStylesCancelBtn.AccessibleDescription = resources.GetString("DeepStylesCancelBtn.AccessibleDescription");
			this.DeepStylesCancelBtn.AccessibleName = resources.GetString("DeepStylesCancelBtn.AccessibleName");
			this.DeepStylesCancelBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.Anchor")));
			this.DeepStylesCancelBtn.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesCancelBtn.BackgroundImage"));
			this.DeepStylesCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.DeepStylesCancelBtn.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.Dock")));
			this.DeepStylesCancelBtn.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesCancelBtn.Enabled"));
			this.DeepStylesCancelBtn.FlatStyle = (System.Windows.Forms.FlatStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.FlatStyle")));
			this.DeepStylesCancelBtn.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesCancelBtn.Font"));
			this.DeepStylesCancelBtn.Image = (System.Drawing.Image)(resources.GetObject("DeepStylesCancelBtn.Image"));
			this.DeepStylesCancelBtn.ImageAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.ImageAlign")));
			this.DeepStylesCancelBtn.ImageIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.ImageIndex"));
			this.DeepStylesCancelBtn.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.ImeMode")));
			this.DeepStylesCancelBtn.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesCancelBtn.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesCancelBtn.Name = "DeepStylesCancelBtn";
			this.DeepStylesCancelBtn.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.RightToLeft")));
			this.DeepStylesCancelBtn.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesCancelBtn.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesCancelBtn.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.TabIndex"));
			this.DeepStylesCancelBtn.Text = resources.GetString("DeepStylesCancelBtn.Text");
			this.DeepStylesCancelBtn.TextAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesCancelBtn.TextAlign")));
			this.ToolTip1.SetToolTip(this.DeepStylesCancelBtn, resources.GetString("DeepStylesCancelBtn.ToolTip"));
			this.DeepStylesCancelBtn.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesCancelBtn.Visible"));
			//
			//DeepStylesMessageLabel
			//
			this.DeepStylesMessageLabel.AccessibleDescription = resources.GetString("DeepStylesMessageLabel.AccessibleDescription");
			this.DeepStylesMessageLabel.AccessibleName = resources.GetString("DeepStylesMessageLabel.AccessibleName");
			this.DeepStylesMessageLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.Anchor")));
			this.DeepStylesMessageLabel.AutoSize = System.Convert.ToBoolean(resources.GetObject("DeepStylesMessageLabel.AutoSize"));
			this.DeepStylesMessageLabel.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.Dock")));
			this.DeepStylesMessageLabel.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesMessageLabel.Enabled"));
			this.DeepStylesMessageLabel.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesMessageLabel.Font"));
			this.DeepStylesMessageLabel.Image = (System.Drawing.Image)(resources.GetObject("DeepStylesMessageLabel.Image"));
			this.DeepStylesMessageLabel.ImageAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.ImageAlign")));
			this.DeepStylesMessageLabel.ImageIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.ImageIndex"));
			this.DeepStylesMessageLabel.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.ImeMode")));
			this.DeepStylesMessageLabel.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesMessageLabel.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesMessageLabel.Name = "DeepStylesMessageLabel";
			this.DeepStylesMessageLabel.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.RightToLeft")));
			this.DeepStylesMessageLabel.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesMessageLabel.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesMessageLabel.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.TabIndex"));
			this.DeepStylesMessageLabel.Text = resources.GetString("DeepStylesMessageLabel.Text");
			this.DeepStylesMessageLabel.TextAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesMessageLabel.TextAlign")));
			this.ToolTip1.SetToolTip(this.DeepStylesMessageLabel, resources.GetString("DeepStylesMessageLabel.ToolTip"));
			this.DeepStylesMessageLabel.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesMessageLabel.Visible"));
			//
			//DeepStylesGroupBox
			//
			this.DeepStylesGroupBox.AccessibleDescription = resources.GetString("DeepStylesGroupBox.AccessibleDescription");
			this.DeepStylesGroupBox.AccessibleName = resources.GetString("DeepStylesGroupBox.AccessibleName");
			this.DeepStylesGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesGroupBox.Anchor")));
			this.DeepStylesGroupBox.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesGroupBox.BackgroundImage"));
			this.DeepStylesGroupBox.Controls.Add(this.DeepStylesNoToAllBtn);
			this.DeepStylesGroupBox.Controls.Add(this.DeepStylesListView);
			this.DeepStylesGroupBox.Controls.Add(this.DeepStylesYesToAllBtn);
			this.DeepStylesGroupBox.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesGroupBox.Dock")));
			this.DeepStylesGroupBox.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesGroupBox.Enabled"));
			this.DeepStylesGroupBox.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesGroupBox.Font"));
			this.DeepStylesGroupBox.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesGroupBox.ImeMode")));
			this.DeepStylesGroupBox.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesGroupBox.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesGroupBox.Name = "DeepStylesGroupBox";
			this.DeepStylesGroupBox.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesGroupBox.RightToLeft")));
			this.DeepStylesGroupBox.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesGroupBox.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesGroupBox.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesGroupBox.TabIndex"));
			this.DeepStylesGroupBox.TabStop = false;
			this.DeepStylesGroupBox.Text = resources.GetString("DeepStylesGroupBox.Text");
			this.ToolTip1.SetToolTip(this.DeepStylesGroupBox, resources.GetString("DeepStylesGroupBox.ToolTip"));
			this.DeepStylesGroupBox.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesGroupBox.Visible"));
			//
			//DeepStylesNoToAllBtn
			//
			this.DeepStylesNoToAllBtn.AccessibleDescription = resources.GetString("DeepStylesNoToAllBtn.AccessibleDescription");
			this.DeepStylesNoToAllBtn.AccessibleName = resources.GetString("DeepStylesNoToAllBtn.AccessibleName");
			this.DeepStylesNoToAllBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.Anchor")));
			this.DeepStylesNoToAllBtn.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesNoToAllBtn.BackgroundImage"));
			this.DeepStylesNoToAllBtn.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.Dock")));
			this.DeepStylesNoToAllBtn.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesNoToAllBtn.Enabled"));
			this.DeepStylesNoToAllBtn.FlatStyle = (System.Windows.Forms.FlatStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.FlatStyle")));
			this.DeepStylesNoToAllBtn.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesNoToAllBtn.Font"));
			this.DeepStylesNoToAllBtn.Image = (System.Drawing.Image)(resources.GetObject("DeepStylesNoToAllBtn.Image"));
			this.DeepStylesNoToAllBtn.ImageAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.ImageAlign")));
			this.DeepStylesNoToAllBtn.ImageIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.ImageIndex"));
			this.DeepStylesNoToAllBtn.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.ImeMode")));
			this.DeepStylesNoToAllBtn.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesNoToAllBtn.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesNoToAllBtn.Name = "DeepStylesNoToAllBtn";
			this.DeepStylesNoToAllBtn.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.RightToLeft")));
			this.DeepStylesNoToAllBtn.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesNoToAllBtn.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesNoToAllBtn.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.TabIndex"));
			this.DeepStylesNoToAllBtn.Text = resources.GetString("DeepStylesNoToAllBtn.Text");
			this.DeepStylesNoToAllBtn.TextAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesNoToAllBtn.TextAlign")));
			this.ToolTip1.SetToolTip(this.DeepStylesNoToAllBtn, resources.GetString("DeepStylesNoToAllBtn.ToolTip"));
			this.DeepStylesNoToAllBtn.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesNoToAllBtn.Visible"));
			//
			//DeepStylesListView
			//
			this.DeepStylesListView.AccessibleDescription = resources.GetString("DeepStylesListView.AccessibleDescription");
			this.DeepStylesListView.AccessibleName = resources.GetString("DeepStylesListView.AccessibleName");
			this.DeepStylesListView.Alignment = (System.Windows.Forms.ListViewAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesListView.Alignment")));
			this.DeepStylesListView.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesListView.Anchor")));
			this.DeepStylesListView.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesListView.BackgroundImage"));
			this.DeepStylesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.DeepStyleListNameHeader,
				this.DeepStylePathHeader,
				this.DeepStyleTypeHeader,
				this.DeepStyleOverwriteHeader
			});
			this.DeepStylesListView.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesListView.Dock")));
			this.DeepStylesListView.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesListView.Enabled"));
			this.DeepStylesListView.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesListView.Font"));
			this.DeepStylesListView.FullRowSelect = true;
			this.DeepStylesListView.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesListView.ImeMode")));
			this.DeepStylesListView.LabelWrap = System.Convert.ToBoolean(resources.GetObject("DeepStylesListView.LabelWrap"));
			this.DeepStylesListView.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesListView.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesListView.MultiSelect = false;
			this.DeepStylesListView.Name = "DeepStylesListView";
			this.DeepStylesListView.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesListView.RightToLeft")));
			this.DeepStylesListView.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesListView.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.DeepStylesListView.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesListView.TabIndex"));
			this.DeepStylesListView.Text = resources.GetString("DeepStylesListView.Text");
			this.ToolTip1.SetToolTip(this.DeepStylesListView, resources.GetString("DeepStylesListView.ToolTip"));
			this.DeepStylesListView.View = System.Windows.Forms.View.Details;
			this.DeepStylesListView.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesListView.Visible"));
			//
			//DeepStyleListNameHeader
			//
			this.DeepStyleListNameHeader.Text = resources.GetString("DeepStyleListNameHeader.Text");
			this.DeepStyleListNameHeader.TextAlign = (System.Windows.Forms.HorizontalAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStyleListNameHeader.TextAlign")));
			this.DeepStyleListNameHeader.Width = System.Convert.ToInt32(resources.GetObject("DeepStyleListNameHeader.Width"));
			//
			//DeepStylePathHeader
			//
			this.DeepStylePathHeader.Text = resources.GetString("DeepStylePathHeader.Text");
			this.DeepStylePathHeader.TextAlign = (System.Windows.Forms.HorizontalAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylePathHeader.TextAlign")));
			this.DeepStylePathHeader.Width = System.Convert.ToInt32(resources.GetObject("DeepStylePathHeader.Width"));
			//
			//DeepStyleTypeHeader
			//
			this.DeepStyleTypeHeader.Text = resources.GetString("DeepStyleTypeHeader.Text");
			this.DeepStyleTypeHeader.TextAlign = (System.Windows.Forms.HorizontalAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStyleTypeHeader.TextAlign")));
			this.DeepStyleTypeHeader.Width = System.Convert.ToInt32(resources.GetObject("DeepStyleTypeHeader.Width"));
			//
			//DeepStyleOverwriteHeader
			//
			this.DeepStyleOverwriteHeader.Text = resources.GetString("DeepStyleOverwriteHeader.Text");
			this.DeepStyleOverwriteHeader.TextAlign = (System.Windows.Forms.HorizontalAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStyleOverwriteHeader.TextAlign")));
			this.DeepStyleOverwriteHeader.Width = System.Convert.ToInt32(resources.GetObject("DeepStyleOverwriteHeader.Width"));
			//
			//DeepStylesYesToAllBtn
			//
			this.DeepStylesYesToAllBtn.AccessibleDescription = resources.GetString("DeepStylesYesToAllBtn.AccessibleDescription");
			this.DeepStylesYesToAllBtn.AccessibleName = resources.GetString("DeepStylesYesToAllBtn.AccessibleName");
			this.DeepStylesYesToAllBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.Anchor")));
			this.DeepStylesYesToAllBtn.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesYesToAllBtn.BackgroundImage"));
			this.DeepStylesYesToAllBtn.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.Dock")));
			this.DeepStylesYesToAllBtn.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesYesToAllBtn.Enabled"));
			this.DeepStylesYesToAllBtn.FlatStyle = (System.Windows.Forms.FlatStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.FlatStyle")));
			this.DeepStylesYesToAllBtn.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesYesToAllBtn.Font"));
			this.DeepStylesYesToAllBtn.Image = (System.Drawing.Image)(resources.GetObject("DeepStylesYesToAllBtn.Image"));
			this.DeepStylesYesToAllBtn.ImageAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.ImageAlign")));
			this.DeepStylesYesToAllBtn.ImageIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.ImageIndex"));
			this.DeepStylesYesToAllBtn.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.ImeMode")));
			this.DeepStylesYesToAllBtn.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesYesToAllBtn.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesYesToAllBtn.Name = "DeepStylesYesToAllBtn";
			this.DeepStylesYesToAllBtn.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.RightToLeft")));
			this.DeepStylesYesToAllBtn.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesYesToAllBtn.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesYesToAllBtn.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.TabIndex"));
			this.DeepStylesYesToAllBtn.Text = resources.GetString("DeepStylesYesToAllBtn.Text");
			this.DeepStylesYesToAllBtn.TextAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesYesToAllBtn.TextAlign")));
			this.ToolTip1.SetToolTip(this.DeepStylesYesToAllBtn, resources.GetString("DeepStylesYesToAllBtn.ToolTip"));
			this.DeepStylesYesToAllBtn.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesYesToAllBtn.Visible"));
			//
			//DeepStylesHelpButton
			//
			this.DeepStylesHelpButton.AccessibleDescription = resources.GetString("DeepStylesHelpButton.AccessibleDescription");
			this.DeepStylesHelpButton.AccessibleName = resources.GetString("DeepStylesHelpButton.AccessibleName");
			this.DeepStylesHelpButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.Anchor")));
			this.DeepStylesHelpButton.BackgroundImage = (System.Drawing.Image)(resources.GetObject("DeepStylesHelpButton.BackgroundImage"));
			this.DeepStylesHelpButton.CausesValidation = false;
			this.DeepStylesHelpButton.Dock = (System.Windows.Forms.DockStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.Dock")));
			this.DeepStylesHelpButton.Enabled = System.Convert.ToBoolean(resources.GetObject("DeepStylesHelpButton.Enabled"));
			this.DeepStylesHelpButton.FlatStyle = (System.Windows.Forms.FlatStyle)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.FlatStyle")));
			this.DeepStylesHelpButton.Font = (System.Drawing.Font)(resources.GetObject("DeepStylesHelpButton.Font"));
			this.DeepStylesHelpButton.Image = (System.Drawing.Image)(resources.GetObject("DeepStylesHelpButton.Image"));
			this.DeepStylesHelpButton.ImageAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.ImageAlign")));
			this.DeepStylesHelpButton.ImageIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.ImageIndex"));
			this.DeepStylesHelpButton.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.ImeMode")));
			this.DeepStylesHelpButton.Location = (System.Drawing.Point)(resources.GetObject("DeepStylesHelpButton.Location") ?? System.Drawing.Point.Empty);
			this.DeepStylesHelpButton.Name = "DeepStylesHelpButton";
			this.DeepStylesHelpButton.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.RightToLeft")));
			this.DeepStylesHelpButton.Size = (System.Drawing.Size)(resources.GetObject("DeepStylesHelpButton.Size") ?? System.Drawing.Size.Empty);
			this.DeepStylesHelpButton.TabIndex = System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.TabIndex"));
			this.DeepStylesHelpButton.Text = resources.GetString("DeepStylesHelpButton.Text");
			this.DeepStylesHelpButton.TextAlign = (System.Drawing.ContentAlignment)(System.Convert.ToInt32(resources.GetObject("DeepStylesHelpButton.TextAlign")));
			this.ToolTip1.SetToolTip(this.DeepStylesHelpButton, resources.GetString("DeepStylesHelpButton.ToolTip"));
			this.DeepStylesHelpButton.Visible = System.Convert.ToBoolean(resources.GetObject("DeepStylesHelpButton.Visible"));
			//
			//DeepStylesDialog
			//
			this.AcceptButton = this.DeepStylesOkBtn;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize") ?? System.Drawing.Size.Empty);
			this.AutoScroll = System.Convert.ToBoolean(resources.GetObject("$this.AutoScroll"));
			this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin") ?? System.Drawing.Size.Empty);
			this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize") ?? System.Drawing.Size.Empty);
			this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
			this.CancelButton = this.DeepStylesCancelBtn;
			this.CausesValidation = false;
			this.ClientSize = (System.Drawing.Size)(resources.GetObject("$this.ClientSize") ?? System.Drawing.Size.Empty);
			this.Controls.Add(this.DeepStylesHelpButton);
			this.Controls.Add(this.DeepStylesGroupBox);
			this.Controls.Add(this.DeepStylesMessageLabel);
			this.Controls.Add(this.DeepStylesCancelBtn);
			this.Controls.Add(this.DeepStylesOkBtn);
			this.Enabled = System.Convert.ToBoolean(resources.GetObject("$this.Enabled"));
			this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.ImeMode = (System.Windows.Forms.ImeMode)(System.Convert.ToInt32(resources.GetObject("$this.ImeMode")));
			this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location") ?? System.Drawing.Point.Empty);
			this.MaximizeBox = false;
			this.MaximumSize = (System.Drawing.Size)(resources.GetObject("$this.MaximumSize") ?? System.Drawing.Size.Empty);
			this.MinimizeBox = false;
			this.MinimumSize = (System.Drawing.Size)(resources.GetObject("$this.MinimumSize") ?? System.Drawing.Size.Empty);
			this.Name = "DeepStylesDialog";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)(System.Convert.ToInt32(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = (System.Windows.Forms.FormStartPosition)(System.Convert.ToInt32(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ToolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.DeepStylesGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
