/*
 * Implements a bill-of-materials editor window that a host program fills and controls through
 * public methods, all of whose public int-returning methods return 1. The host defines columns
 * with addColumn or insertColumn, fills the unit, parameter, material and factory-member pickers
 * through begin, add and end calls, and loads each tab's tree between beginView and endView.
 * Shared fields such as currentBOMView, columnIndex, currentUnitNode and currentParameterNode tie
 * these calls together, so they have to arrive in that bracketed order. Visible columns are
 * tracked in m_visibleColumnList, whose order is written back as each column's VisibleIndex. Named
 * appearance objects in a hashtable give rows their colours and fonts.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.LookAndFeel;
using System.Text;

namespace GBClassLib
{
	public partial class GlobalBOM :  GBResizableForm
	{
		#region protected vars and props
		/// <summary>
		/// Gives the resizable base form its saved bounds, kept in m_Form1Bounds.
		/// </summary>
		protected override Rectangle GBBounds
		{
			get { return m_Form1Bounds; }
			set { m_Form1Bounds = value; }
		}

		/// <summary>
		/// Gives the resizable base form its saved window state, kept in m_Form1WndState.
		/// </summary>
		protected override FormWindowState GBWindowState
		{
			get { return m_Form1WndState; }
			set { m_Form1WndState = value; }
		}
		#endregion

		#region private vars and properties

		/// <summary>
		/// Host callback interface, used for resource strings, factory members and level-of-detail
		/// checks; the constructor sets it before anything else runs.
		/// </summary>
		private IGlobalBOMMessage messageHandler = null;

		private TreeListNode currentNode = null;
		private TreeListNode currentParentNode = null;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Next VisibleIndex that addColumn hands out. beginAddingColumns resets it to 0, and each
		/// visible column added moves it up by one.
		/// </summary>
		private int columnIndex = 0;

		private bool m_bShowVisibleColumnDebugOutput = false;
		private bool m_bShowVisibleColumnTracing = false;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ImageList bomImageList;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox qtyMethodImageComboBox;
		public DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox bomStructureImageComboBox;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox bomLockImageComboBox;
		public DevExpress.XtraEditors.Repository.RepositoryItemComboBox bomMaterialComboBox;
		public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit bomThumbnailEditor;
		public DevExpress.XtraEditors.Repository.RepositoryItemDateEdit bomDateEditor;
		public DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit bomCalcEditor;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit bomFormulaEditor;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit bomHyperlinkEditor;
		public DevExpress.XtraEditors.Repository.RepositoryItemComboBox bomYesNoEditor;
		public DevExpress.XtraEditors.Repository.RepositoryItemComboBox bomDesignStateEditor;
		public DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit bomUnitPopupContainerEdit;
		private DevExpress.XtraEditors.PopupContainerControl bomUnitPopupContainerControl;
		private System.Windows.Forms.TreeView bomUnitPopupTree;
		public DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit bomParamPopupContainerEdit;
		private DevExpress.XtraEditors.PopupContainerControl bomParamPopupContainerControl;
		private DevExpress.XtraTreeList.TreeList bomParamPopupTree;
		private DevExpress.XtraTreeList.Columns.TreeListColumn paramName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn paramVal;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem exportBOMData;
		private DevExpress.XtraBars.BarButtonItem insertBOMInNotebook;
		private DevExpress.XtraBars.Bar BOMToolbar;
		private DevExpress.XtraBars.Bar BOMFormulabar;
		private DevExpress.XtraBars.BarButtonItem FormulaBuilder;
		private DevExpress.XtraBars.BarEditItem FormulabarEditbox;
		private DevExpress.XtraBars.BarButtonItem chooseColumnsButton;
		private DevExpress.XtraBars.BarButtonItem createIPropButton;
		private DevExpress.XtraBars.BarButtonItem sortButton;
		private DevExpress.XtraBars.BarButtonItem renumberButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private DevExpress.XtraBars.BarButtonItem showModelDataButton;
		private DevExpress.XtraBars.BarButtonItem clearModelDataButton;
		private DevExpress.XtraBars.BarButtonItem rowMergeButton;
		private DevExpress.XtraBars.BarButtonItem updateMassPropertiesButton;
		private DevExpress.XtraBars.BarButtonItem helpButton;
		private System.Windows.Forms.ImageList bomStateImageList;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.Utils.ToolTipController bomToolTipController;
		private DevExpress.XtraBars.BarButtonItem rhcmOpen;
		private DevExpress.XtraBars.BarButtonItem rhcmRenumber;
		private DevExpress.XtraBars.BarButtonItem rhcmExpandAllChildren;
		private DevExpress.XtraBars.BarButtonItem rhcmCollapseAllChildren;
		private DevExpress.XtraBars.BarButtonItem rhcmCopy;
		private DevExpress.XtraBars.BarButtonItem rhcmPaste;
		private DevExpress.XtraBars.BarButtonItem rhcmSelectAll;
		private DevExpress.XtraBars.BarButtonItem rhcmCapitalize;
		private DevExpress.XtraBars.BarButtonItem rhcmFind;
		private DevExpress.XtraBars.BarButtonItem rhcmReplace;
		private DevExpress.XtraBars.BarButtonItem qecmCalculateQuantity;
		private DevExpress.XtraBars.BarButtonItem qecmStaticQuantity;
		private DevExpress.XtraBars.BarSubItem viewOptions;
		private DevExpress.XtraBars.BarButtonItem enableBOMView;
		private DevExpress.XtraBars.BarButtonItem disableBOMView;
		private DevExpress.XtraBars.BarButtonItem viewProperties;
		private AddCustomIPropColumns customIPropColumnDialog;
		private System.Windows.Forms.Button doneButton;
		private System.Windows.Forms.Button bomHelpButton;
		private System.Windows.Forms.Button bomUnitPopupOK;
		private System.Windows.Forms.Button bomUnitPopupCancel;
		private System.Windows.Forms.Button bomParamPopupOK;
		private System.Windows.Forms.Button bomParamPopupCancel;
		private DevExpress.XtraBars.BarEditItem factoryMemberComboBox;

		/// <summary>
		/// Nodes waiting to be expanded once a view load ends; endView empties this queue.
		/// </summary>
		private Queue nodesForExpand = new Queue();
		/// <summary>
		/// Visible columns in display order. updateVisibleColumnIndices copies each column's list
		/// position into its VisibleIndex.
		/// </summary>
		private ArrayList m_visibleColumnList = new ArrayList();
		/// <summary>
		/// Every column taken out by removeColumn is recorded here.
		/// </summary>
		private ArrayList m_removedVisibleColumnList = new ArrayList();
		private TreeListLocalizer defaultLocalizer;
		private BarLocalizer defaultBarLocalizer;
		private Localizer defaultEditorLocalizer;
		private int initialBOMScheme = 0;
		private Button ExportLayouts;
		private Button ImportLayouts;
		private bool m_bModal;
		private TreeNode currentUnitNode = null;
		/// <summary>
		/// Tab index of the view being loaded between beginView and endView, or -1 when no load is
		/// in progress. addColumn writes its columns into this view.
		/// </summary>
		private int currentBOMView = -1;

		SortState[][] m_sortStates = new SortState[3][];
		/// <summary>
		/// One changed-layout flag per tab index, all cleared in the constructor.
		/// </summary>
		private bool[] m_layoutsChanged = new bool[3];

		/// <summary>
		/// Maps style names such as "bomWarning" to AppearanceObjects. It is built once by
		/// InitializeNodeAppearanceObjects and exposed through bomNodeAppearanceObjects.
		/// </summary>
		private Hashtable nodeAppearanceObjects = null;

		private TreeListNode currentParameterNode = null;

		private int ItemTypeStart = 31;
		private int SchemeTypeStart = 18;
		private int medThumbnailHeight = 80;
		private int maxThumbnailHeight = 160;
		private bool m_bSuspendBestFit = false;
		private bool m_bSuspendTabMarking = false;
		private bool m_bBestFitAllColumns = true;

		public bool bomIsModal { get { return m_bModal; } }
		/// <summary>
		/// Reads true only when best-fit is enabled and not suspended by m_bSuspendBestFit.
		/// </summary>
		public bool bestFitAllColumns
		{
			get { return m_bBestFitAllColumns && !m_bSuspendBestFit; }
			set
			{
				// Setting the value it already has does nothing, so no trees are re-fitted.
				if (m_bBestFitAllColumns == value)
					return;
				m_bBestFitAllColumns = value;
				// Turning best-fit on re-fits only the tab on screen.
				if (m_bBestFitAllColumns)
				{
					TreeListBlockSelector tree = GetView(tabControl1.SelectedIndex);
					tree.BestFitColumns(false);
				}
				else
				{
					// Turning best-fit off fits every other tab once and flags every tab, the
					// selected one included, as having a changed layout. The index i also indexes
					// m_layoutsChanged, which has three slots.
					int ct = tabControl1.Controls.Count;
					for (int i = 0; i < ct; i++)
					{
						if (i != tabControl1.SelectedIndex)
						{
							TreeListBlockSelector tree = GetView(i);
							tree.BestFitColumns(false);
						}
						m_layoutsChanged[i] = true;
					}
				}
			}
		}

		public IGlobalBOMMessage bomMessageHandler { get { return messageHandler; } }
		public System.Collections.Hashtable bomNodeAppearanceObjects { get { return nodeAppearanceObjects; } }
		public DevExpress.XtraBars.BarButtonItem bomIccmLock { get { return iccmLock; } }
		public DevExpress.XtraBars.BarButtonItem bomQecmCalculateQuantity { get { return qecmCalculateQuantity; } }
		public DevExpress.XtraBars.BarButtonItem bomQecmStaticQuantity { get { return qecmStaticQuantity; } }

		private BarButtonItem iccmRenumber;
		private BarButtonItem iccmLock;

		public DevExpress.XtraBars.PopupMenu rowHeaderContextMenu;
		public DevExpress.XtraBars.PopupMenu gridCellContextMenu;
		public DevExpress.XtraBars.PopupMenu qtyEditContextMenu;
		public DevExpress.XtraBars.PopupMenu viewOptionsContextMenu;
		public DevExpress.XtraBars.PopupMenu itemCellContextMenu;
		public DevExpress.XtraBars.PopupMenu itemIconContextMenu;
		#endregion

		#region methods

		public void CloseAllMenus()
		{
			barManager.CloseMenus();
		}
		/// <summary>
		/// Fetches a localized string by index from the host. The constructor also hands this
		/// method to the custom-property dialog as its string source.
		/// </summary>
		public string LoadStringFromResource(uint resIndex)
		{
			return messageHandler.LoadResourceString(resIndex);
		}

		// Constructor.
		public GlobalBOM(IGlobalBOMMessage messageHandler)
		{
			// Sends Debug output to the console and flushes each write at once.
			Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));
			Debug.AutoFlush = true;

			this.messageHandler = messageHandler;
			InitializeComponent();
			InitializeNodeAppearanceObjects();
			columnIndex = 0;
			currentBOMView = -1;
			// Custom IProp column dialog
			customIPropColumnDialog = new AddCustomIPropColumns(LoadStringFromResource);
			// Copies the icon of the containing form to the dialog when there is one. The dialog
			// is then added to components along with the designer-created parts.
			Form thisForm = this.FindForm();
			if (thisForm != null)
			{
				customIPropColumnDialog.Icon = thisForm.Icon; // tie into main window's icon
			}
			components.Add(customIPropColumnDialog);

			// Five structure choices: the text comes from resource strings 6 to 10, the values are
			// 0 to 4, and each gets its own image index.
			bomStructureImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																												  new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LoadStringFromResource(6), 0, 5),
																												  new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LoadStringFromResource(7), 1, 9),
																												  new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LoadStringFromResource(8), 2, 8),
																												  new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LoadStringFromResource(9), 3, 6),
																												  new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LoadStringFromResource(10), 4, 7)});

			// Both combos start out empty; beginMaterials refills the material list, and
			// finalInitializeBOM refills the factory-member list.
			bomMaterialComboBox.Items.Clear();

			repositoryItemImageComboBox1.Items.Clear();

			// Sets every view-update flag back to its idle state: no override in progress, custom
			// cell style and cell editor lookups on, and no view loading.
			bInAddOverride = false;
			customIPropColFieldName = "";
			bGetCustomNodeCellStyle = true;
			bGetCustomNodeCellEdit = true;
			bInUpdateView = false;
			for (int i = 0; i < 3; i++)
			{
				m_layoutsChanged[i] = false;
			}
			// Changes the default DevExpress look and feel, which affects every control that uses
			// the default.
			DevExpress.LookAndFeel.UserLookAndFeel.Default.SetFlatStyle();
		}

		public int terminateGlobalBOM(string s)
		{
			this.Close();
			return 1;
		}

		/// <summary>
		/// Creates one named row style. The back and fore colours are applied only when their flags
		/// are set, and UseFont is always on so that SetNodeAppearanceObjectsFont takes effect
		/// later. Hashtable.Add throws if the name is already present.
		/// </summary>
		private void AddNodeAppearanceObject(string name, bool bBack, bool bFore, System.Drawing.Color backColor, System.Drawing.Color foreColor)
		{
			DevExpress.Utils.AppearanceObject appObj = new AppearanceObject(name);
			appObj.Options.UseBackColor = bBack;
			appObj.Options.UseForeColor = bFore;
			appObj.Options.UseFont = true;
			appObj.Options.UseTextOptions = true;
			appObj.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
			appObj.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

			if (bBack)
				appObj.BackColor = backColor;
			if (bFore)
				appObj.ForeColor = foreColor;
			nodeAppearanceObjects.Add(name, appObj);
		}
		private void InitializeNodeAppearanceObjects()
		{
		   // Registers 17 styles. The read-only variants use GrayText as the text colour, and the
		   // error, warning and varies states use a red or yellow background.
		   nodeAppearanceObjects = new Hashtable();
			AddNodeAppearanceObject("bomNormal", false, false, SystemColors.Window, SystemColors.WindowText);
			AddNodeAppearanceObject("bomWarning", true, true, Color.Yellow, Color.Black);
			AddNodeAppearanceObject("bomUnitError", true, true, Color.Red, Color.Black);
			AddNodeAppearanceObject("bomUnitErrorReadOnly", true, true, Color.Red, SystemColors.GrayText);
			AddNodeAppearanceObject("bomReadOnly", false, true, SystemColors.Window, SystemColors.GrayText);
			AddNodeAppearanceObject("bomStatic", false, true, SystemColors.Window, Color.Blue);
			AddNodeAppearanceObject("bomVaries", true, true, Color.Yellow, Color.Black);
			AddNodeAppearanceObject("bomStaticReadOnly", false, true, SystemColors.Window, SystemColors.GrayText);
			AddNodeAppearanceObject("bomVariesReadOnly", true, true, Color.Yellow, SystemColors.GrayText);
			AddNodeAppearanceObject("bomLocked", false, true, SystemColors.Window, SystemColors.GrayText);
			AddNodeAppearanceObject("bomLockedDuplicate", true, true, Color.Yellow, SystemColors.GrayText);
			AddNodeAppearanceObject("bomDisabled", true, true, Color.LightGray, SystemColors.GrayText);
			AddNodeAppearanceObject("bomMemberError", true, true, Color.Red, Color.Black);
			AddNodeAppearanceObject("bomMemberErrorReadOnly", true, true, Color.Red, SystemColors.GrayText);
			AddNodeAppearanceObject("bomUnitTypeError", true, true, Color.Red, Color.Black);
			AddNodeAppearanceObject("bomUnitTypeErrorReadOnly", true, true, Color.Red, SystemColors.GrayText);
			AddNodeAppearanceObject("massPropsUnavailableReadOnly", false, true, SystemColors.Window, SystemColors.GrayText);
		}

		// used for fonts
		private void SetNodeAppearanceObjectsFont(string sFontName, float fontSize)
		{
			// Two fonts are shared by all the styles. Error, static and varies styles get the bold
			// one, and the rest get the regular one. Each key has to match a name from
			// InitializeNodeAppearanceObjects, because a missing key casts to null and the Font
			// assignment then throws.
			Font normFont = new Font(sFontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			Font boldFont = new Font(sFontName, fontSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			AppearanceObject appObj;
			appObj = (AppearanceObject)nodeAppearanceObjects["bomNormal"];
			appObj.Font = (System.Drawing.Font)normFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomWarning"];
			appObj.Font = (System.Drawing.Font)normFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomUnitError"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomUnitErrorReadOnly"];
			appObj.Font = (System.Drawing.Font)boldFont;
			// this is normal mode for text - so no demotion
			appObj = (AppearanceObject)nodeAppearanceObjects["bomReadOnly"];
			appObj.Font = (System.Drawing.Font)normFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomStatic"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomVaries"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomStaticReadOnly"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomVariesReadOnly"];
			appObj.Font = (System.Drawing.Font)boldFont;

			// no demotion for locked
			appObj = (AppearanceObject)nodeAppearanceObjects["bomLocked"];
			appObj.Font = (System.Drawing.Font)normFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomLockedDuplicate"];
			appObj.Font = (System.Drawing.Font)normFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomDisabled"];
			appObj.Font = (System.Drawing.Font)normFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomMemberError"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomMemberErrorReadOnly"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomUnitTypeError"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["bomUnitTypeErrorReadOnly"];
			appObj.Font = (System.Drawing.Font)boldFont;

			appObj = (AppearanceObject)nodeAppearanceObjects["massPropsUnavailableReadOnly"];
			appObj.Font = (System.Drawing.Font)normFont;
		}

		public int launchGlobalBOM(string s, int modal, IntPtr owner)
		{
			// Adds " [s]" to the title, so launching twice adds the suffix twice.
			this.Text = this.Text + " [" + s + "]";
			// Only a modal value of 1 selects ShowDialog, which does not return until the window
			// closes. Any other value uses Show, which returns at once. Either way the native
			// owner handle is wrapped as the owner window.
			m_bModal = (modal == 1);
			if (m_bModal)
				ShowDialog(new WindowWrapper(owner));
			else
				Show(new WindowWrapper(owner));
			return 1;
		}
		public int addCustomIProp(string name, int propID, int propType)
		{
			// Passes the property on to the custom-property dialog, which will offer it as a
			// column later.
			customIPropColumnDialog.AddCustomIProp(name, propID, propType);
			return 1;
		}

		public int beginAddingColumns(string s)
		{
			columnIndex = 0;
			return 1;
		}

		public int endAddingColumns(string s)
		{
			return 1;
		}

		/// <summary>
		/// Adds a column to the view chosen by the latest beginView. Type is kept in Tag. An empty
		/// DefaultView leaves the column hidden. Otherwise the column gets the next columnIndex, so
		/// three shown columns added in turn get 0, 1 and 2.
		/// </summary>
		public int addColumn(string Property, string ReadOnly, string Caption, string DefaultView, string Type)
		{
			TreeListBlockSelector tree = GetView(currentBOMView);
			TreeListColumn newColumn = tree.Columns.Add();
			newColumn.Caption = Caption;
			newColumn.FieldName = Property;
			newColumn.Name = "treeList" + Property;
			newColumn.Tag = Type;
			// The Thumbnail column keeps a fixed width, so best-fit does not resize it.
			if (newColumn.FieldName == "Thumbnail")
				newColumn.OptionsColumn.FixedWidth = true;
			if (DefaultView == "")
				newColumn.VisibleIndex = -1;
			else
			{
				newColumn.VisibleIndex = columnIndex;
				columnIndex++;
			}
			return 1;
		}

		/// <summary>
		/// Unlike addColumn, the view is picked by index. A listPosition of -1 appends the column
		/// instead of inserting it.
		/// </summary>
		public int insertColumn(int viewIndex, string Property, string ReadOnly, string Caption, string DefaultView, string Type, int listPosition, int visiblePosition)
		{
			TreeListBlockSelector tree = GetView(viewIndex);
			TreeListColumn newColumn = listPosition == -1 ? tree.Columns.Add() : tree.Columns.Insert(listPosition);
			newColumn.Caption = Caption;
			newColumn.FieldName = Property;
			newColumn.Name = "treeList" + Property;
			newColumn.Tag = Type;
			// Either an empty DefaultView or a visiblePosition of -1 leaves the column hidden.
			if (DefaultView == "" || visiblePosition == -1)
				newColumn.VisibleIndex = -1;
			else
			{
				// The column is also placed in m_visibleColumnList at visiblePosition.
				// ArrayList.Insert throws if that position is beyond the list's Count.
				m_visibleColumnList.Insert(visiblePosition, newColumn);
				newColumn.VisibleIndex = visiblePosition;
				columnIndex++;
			}
			return 1;

		}

		/// <summary>
		/// Rebuilds the visible list from every column whose VisibleIndex is 0 or more, then sorts
		/// it with columnVisiblePositionComparer.
		/// </summary>
		private void initializeVisibleColumnList(TreeListColumnCollection fullColumnList)
		{
			m_visibleColumnList.Clear();
			foreach (TreeListColumn col in fullColumnList)
			{
				if (col.VisibleIndex >= 0)
					m_visibleColumnList.Add(col);
			}
			m_visibleColumnList.Sort(new columnVisiblePositionComparer());
			return;
		}

		private void clearVisibleColumnList()
		{
			m_visibleColumnList.Clear();
		}

		/// <summary>
		/// Returns true for the first visible column that BOMTreeTools.relatedColumnName links to
		/// the property. It reports that column's VisibleIndex. The exact-match flag is set only if
		/// that same column's FieldName equals the name; the scan stops at the first related column
		/// even when an exact match comes later.
		/// </summary>
		private bool hasVisibleRelatedColumn(string propertyInternalName, ref int rPosPropertyVisibleColumn,
															 ref bool rIsExactMatch)
		{
			bool bretVal = false;
			rIsExactMatch = false;
			rPosPropertyVisibleColumn = -1;
			for (int iCurrentVisibleCol = 0; iCurrentVisibleCol < m_visibleColumnList.Count; iCurrentVisibleCol++)
			{
				TreeListColumn currentSchemeCol = m_visibleColumnList[iCurrentVisibleCol] as TreeListColumn;
				if (BOMTreeTools.relatedColumnName(currentSchemeCol, propertyInternalName))
				{
					bretVal = true;
					rPosPropertyVisibleColumn = currentSchemeCol.VisibleIndex;
					if (0 != propertyInternalName.CompareTo(currentSchemeCol.FieldName))
					{
						// a related column counts as visible, but not as an exact match
						break;
					}
					rIsExactMatch = true;
					break;
				}
			}
			return bretVal;
		}

		/// <summary>
		/// Moves or adds a column, matched by FieldName, and then renumbers every visible column.
		/// </summary>
		private int addVisibleColumn(ref TreeListColumn newCol, int visiblePosition)
		{
			int nCurrentVisiblePos = -1;
			// return 2 if we found it, 1 if we created it
			bool bfound = findColumnInVisibleList(newCol, out nCurrentVisiblePos);

			// now add it
			if (bfound)
			{
				// A move target past the end is clamped to the last slot. For example, with
				// [A,B,C], moving A to position 5 clamps to 2: removing A leaves [B,C], and
				// inserting at 2 gives [B,C,A].
				if (nCurrentVisiblePos != visiblePosition)
				{
					if (visiblePosition >= m_visibleColumnList.Count)
						visiblePosition = m_visibleColumnList.Count - 1;
					m_visibleColumnList.RemoveAt(nCurrentVisiblePos);
					m_visibleColumnList.Insert(visiblePosition, newCol);
				}
			}
			else
			{
				bool bsuccess = false;
				// A new column goes to visiblePosition when that is in the range 0 to Count-1.
				// Otherwise it is appended, and that includes negative positions.
				if (visiblePosition >= 0 && visiblePosition < m_visibleColumnList.Count)
				{
					m_visibleColumnList.Insert(visiblePosition, newCol);
					bsuccess = true;
				}
				if (!bsuccess)
				{
					m_visibleColumnList.Add(newCol);
				}
			}
			updateVisibleColumnIndices();
			return bfound ? 2 : 1;
		}

		private int removeVisibleColumn(ref TreeListColumn newCol, ref int columnVisiblePos)
		{
			// The column is hidden even when it is not in the list.
			newCol.VisibleIndex = -1;
			// this is the list position of this column
			columnVisiblePos = -1;
			// return 0 if not found, 1 if we removed it
			bool bfound = findColumnInVisibleList(newCol, out columnVisiblePos);
			// columnVisiblePos returns the column's former list index, or -1 when the column was
			// not found. Only a removal renumbers the remaining columns.
			if (bfound)
			{
				m_visibleColumnList.RemoveAt(columnVisiblePos);
				updateVisibleColumnIndices();
			}

			return bfound ? 1 : 0;
		}

		/// <summary>
		/// Matches on FieldName and returns the first hit, so two columns sharing a field name
		/// cannot be told apart.
		/// </summary>
		private bool findColumnInVisibleList(TreeListColumn newCol, out int columnVisiblePos)
		{
			bool bfound = false;
			columnVisiblePos = -1;
			string columnFieldName = newCol.FieldName;
			for (int i = 0; i < m_visibleColumnList.Count; i++)
			{
				TreeListColumn col = m_visibleColumnList[i] as TreeListColumn;
				if (0 == columnFieldName.CompareTo(col.FieldName.ToString()))
				{
					bfound = true;
					columnVisiblePos = i;
					break;
				}
			}
			return bfound;
		}

		/// <summary>
		/// Takes out the first visible entry matching each column's FieldName. It does not renumber
		/// VisibleIndex; updateVisibleColumnIndices does that.
		/// </summary>
		private void removeVisibleColumns(ArrayList columnsToRemove)
		{
			foreach (TreeListColumn col in columnsToRemove)
			{
				string columnFieldName = col.FieldName;
				for (int nCurProp = 0; nCurProp != m_visibleColumnList.Count; nCurProp++)
				{
					if (0 == columnFieldName.CompareTo(((TreeListColumn)m_visibleColumnList[nCurProp]).FieldName))
					{
						m_visibleColumnList.RemoveAt(nCurProp);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Writes list order back as VisibleIndex, so [C,A,B] becomes C=0, A=1 and B=2.
		/// </summary>
		private void updateVisibleColumnIndices()
		{
			int counter = 0;
			for (int nCurProp = 0; nCurProp != m_visibleColumnList.Count; nCurProp++)
			{
				((TreeListColumn)m_visibleColumnList[nCurProp]).VisibleIndex = counter;
				counter++;
			}
		}

		private void debugVisibleColumnList(string groupLabel, string columnEntryLabel)
		{
			if (!m_bShowVisibleColumnDebugOutput)
				return;
			for (int nCurProp = 0; nCurProp != m_visibleColumnList.Count; nCurProp++)
			{
				TreeListColumn col = m_visibleColumnList[nCurProp] as TreeListColumn;
			}
		}



		public int removeColumn(int viewIndex, string internalFieldName)
		{
			// A negative viewIndex means the tab currently selected.
			int viewIndexActual = (viewIndex >= 0) ? viewIndex : tabControl1.SelectedIndex;
			TreeListBlockSelector tree = GetView(viewIndexActual);

			TreeListColumnCollection cols = tree.Columns;
			int ct = cols.Count;
			for (int i = 0; i < ct; i++)
			{
				string currentInternalFieldName = (cols[i] as TreeListColumn).FieldName;
				if (0 == currentInternalFieldName.CompareTo(internalFieldName))
				{
					// Only the first column whose FieldName matches is recorded and removed. The
					// method returns 1 even when nothing matched.
					m_removedVisibleColumnList.Add(cols[i]);
					// Sorting on the column is cleared before it leaves the collection.
					if (cols[i].SortOrder != System.Windows.Forms.SortOrder.None)
					{
						((TreeListColumn)cols[i]).SortOrder = System.Windows.Forms.SortOrder.None;
					}
					cols.Remove(cols[i]);
					break;
				}
			}

			return 1;
		}


		public int finalInitializeBOM(int n, string member)
		{
			// Factory BOMs fill the member picker. The active member is the argument when it is
			// non-empty, and otherwise comes from the host.
			if (messageHandler.IsFactoryBOM())
			{
				string activeMem = string.Empty;
				if (member.Length > 0)
					activeMem = member;
				else
					messageHandler.GetActiveFactoryMember(out activeMem);
				string aString = string.Empty;
				int refnum = -1;
				int nInitialSelection = 0;
				factoryMemberComboBox.BeginUpdate();
				// refnum starts at -1, so the first member becomes combo item 0 and the member
				// fetched at refnum r becomes item r+1. For example, if the active member is
				// returned at refnum 0, the selection is item 1. When no name matches, item 0 is
				// chosen.
				for (; messageHandler.GetNextFactoryMember(refnum, out aString); refnum++)
				{
					// Each item's value is a StringBuilder holding the member name, and the
					// picker's EditValue is set to that object.
					object o = new System.Text.StringBuilder(aString);
					DevExpress.XtraEditors.Controls.ImageComboBoxItem item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(aString, o, 49);
					repositoryItemImageComboBox1.Items.Add(item);
					if (0 == activeMem.CompareTo(aString))
						nInitialSelection = refnum + 1;
				}
				factoryMemberComboBox.EndUpdate();
				DevExpress.XtraEditors.Controls.ImageComboBoxItem initialSelection = repositoryItemImageComboBox1.Items[nInitialSelection] as DevExpress.XtraEditors.Controls.ImageComboBoxItem;
				factoryMemberComboBox.EditValue = initialSelection.Value;
			}
			// A starting tab outside the range of tabs falls back to tab 0.
			if (initialBOMScheme < 0 || initialBOMScheme >= tabControl1.Controls.Count)
			{
				initialBOMScheme = 0;
			}
			tabControl1.SelectedIndex = initialBOMScheme;
			updateBOMToolbarButtons();
			TreeListBlockSelector tree = GetView(initialBOMScheme);
			// Gives the focused node of the starting tab its cell editors.
			tree.UpdateCellEditors(tree.NodeWithFocus);
			// Mass-property updates are switched off for non-master levels of detail, and a hint
			// explains why.
			if (messageHandler.IsNonMasterLOD())
			{
				updateMassPropertiesButton.Enabled = false;
				updateMassPropertiesButton.Hint = Properties.Resources.MassPropUpdateDisabled;
			}
			return 1;
		}

		public int setMergeDisplayFilter(int n)
		{
			return 1;
		}

		public int clearUnits(string s)
		{
			bomUnitPopupTree.Nodes.Clear();
			return 1;
		}

		public int beginUnitCategory(string s)
		{
			// Each category becomes a root node of the unit popup tree. addUnit attaches its
			// entries to the latest one.
			currentUnitNode = bomUnitPopupTree.Nodes.Add(s);
			return 1;
		}

		public int addUnit(string unit, string abbr)
		{
			// Unit entries read "name (abbr)". beginUnitCategory has to come first, because
			// currentUnitNode starts as null.
			currentUnitNode.Nodes.Add(unit + " (" + abbr + ")");
			return 1;
		}

		public int endUnitCategory(string s)
		{
			return 1;
		}

		public int clearParameters(string s)
		{
			bomParamPopupTree.ClearNodes();
			return 1;
		}

		public int beginParameterCategory(string s)
		{
			// A category is a root row with only its name filled in. addParameter adds name and
			// value rows beneath the latest category.
			currentParameterNode = bomParamPopupTree.AppendNode(new object[] { s }, null);
			return 1;
		}

		public int addParameter(string param, string val)
		{
			bomParamPopupTree.AppendNode(new object[] { param, val }, currentParameterNode);
			return 1;
		}
		public int endParameterCategory(string s)
		{
			return 1;
		}
		public int beginMaterials(string s)
		{
			// BeginUpdate here is paired with EndUpdate in endMaterials, so the list is cleared
			// and refilled in one update.
			DevExpress.XtraEditors.Controls.ComboBoxItemCollection list = bomMaterialComboBox.Items;
			list.BeginUpdate();
			list.Clear();
			return 1;
		}

		public int addMaterial(string material)
		{
			object item = material;
			bomMaterialComboBox.Items.Add(item);
			return 1;
		}

		public int endMaterials(string s)
		{
			DevExpress.XtraEditors.Controls.ComboBoxItemCollection list = bomMaterialComboBox.Items;
			list.EndUpdate();
			return 1;
		}

		bool bInAddOverride = false;
		string customIPropColFieldName = "";
		bool bGetCustomNodeCellStyle = true;
		bool bGetCustomNodeCellEdit = true;
		bool bInUpdateView = false;

		/// <summary>
		/// True only between beginView and endView.
		/// </summary>
		public bool InUpdateView { get { return bInUpdateView; } }
		public bool InGetCustomNodeCellEdit { get { return bGetCustomNodeCellEdit; } }
		#endregion

		/// <summary>
		/// Chooses the view that addColumn and endView will use and starts an unbound load into it.
		/// endView has to follow with no other beginView in between, because currentBOMView holds
		/// only one view.
		/// </summary>
		public int beginView(int view)
		{
			currentBOMView = view;
			TreeListBlockSelector tree = GetView(currentBOMView);
			tree.BeginUnboundLoad();
			bInUpdateView = true;
			return 1;
		}

		public int endView(string s)
		{
			TreeListBlockSelector tree = GetView(currentBOMView);
			// The queue is copied and then cleared before any node is expanded. A node queued
			// during an expansion lands in the fresh queue and is handled on the next pass,
			// instead of changing the queue being enumerated. The loop runs until a pass leaves
			// the queue empty.
			while (nodesForExpand.Count > 0)
			{
				Queue nodesForExpandClone = new Queue(nodesForExpand);
				nodesForExpand.Clear();
				foreach (TreeListNode node in nodesForExpandClone)
				{
					node.Expanded = true;
				}
			}
			// Custom cell styling is switched off while the load completes and the columns are
			// best-fitted, and switched back on afterwards.
			bGetCustomNodeCellStyle = false;
			tree.EndUnboundLoad();
			if (bestFitAllColumns)
				tree.BestFitColumns(false);
			bGetCustomNodeCellStyle = true;
			//restore focus:
			tree.RestoreFocusedNode(-1);
			// Cell editors are refreshed only when the loaded view is the tab on screen.
			if (this.getSelectedTab() == currentBOMView)
			{
				tree.UpdateCellEditors(tree.NodeWithFocus);
			}
			// Resets the load state, so InUpdateView is false again and no view is marked as
			// loading.
			currentBOMView = -1;
			bInUpdateView = false;
			return 1;
		}
	}
}
