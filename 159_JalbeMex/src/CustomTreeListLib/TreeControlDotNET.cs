/*
 * Wraps a DevExpress TreeList in a control that a host drives through integer node ids and
 * absolute column indexes, so a caller holding only a window handle can build columns and rows,
 * style them and read them back. Styling is layered: row, column and cell CellStyle objects are
 * created on first use, merged at paint time by GetCombinedCellStyle and CombineCellStyle,
 * completed from the DevExpress appearance by GetCustomStyle, and then applied in the
 * NodeCellStyle and CustomDrawNodeCell handlers. User actions reach the host as Message events
 * that carry a CustomEventType and a data object; for sorting and filtering the host writes its
 * answer back into that object. Redraw suppression nests through a counter shared by
 * PushDisableRedraw, PopDisableRedraw and ReDraw.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace CustomTreeListLib
{
    using WinFormsColor = System.Drawing.Color;

    /// <summary>
    /// Derives from TreeList so the node and column factories below can produce CustomTreeListNode
    /// objects and a CustomTreeListColumnCollection. The `as` casts throughout rely on those types,
    /// and most accessors return an invalid value or do nothing when a cast or lookup yields null.
    /// </summary>
    internal class TreeControlDotNET : TreeList, ITreeControlDotNET
    {
        /// <summary>
        /// Handlers receive the control's window Handle, the event kind and a data object. Some
        /// data objects, such as SortNodeData and FilterNodeData, are read back after the call, so
        /// a handler answers by setting their fields.
        /// </summary>
        public event TreeControlDotNETMessage? Message;

        /// <summary>
        /// Raises Message synchronously on the calling thread. An exception thrown by a handler
        /// propagates to this caller, which is why the event handlers below wrap every raise in a
        /// catch that discards it.
        /// </summary>
        private void RaiseEventMessage(CustomEventType eventType, EventArgs parameters)
        {
            // With no subscriber the event is dropped, and callers that read a data object back
            // then get the values that object was built with.
            if (Message != null)
                Message(Handle, eventType, parameters);
        }


        // Fields
        private const int InvalidNodeId = -1;
        /// <summary>
        /// Returned, like InvalidNodeId, by lookups that find nothing. Both are -1, so a result
        /// cannot show which kind of lookup failed. InvalidNodeId also doubles as the "no parent"
        /// value in AddObjectNode and as the image index given to new nodes.
        /// </summary>
        private const int InvalidColumnIndex = -1;
        /// <summary>
        /// Read by the column popup menu: it sets the enabled state of the item at position 2 and,
        /// in the plain sort menu, removes that item when false. It starts false.
        /// </summary>
        private bool bEnableColumnCustomizationMenu;
        /// <summary>
        /// When false, selected or focused rows are painted with their own style colors instead of
        /// the appearance colors, because the Hot flag computed in the style and draw handlers
        /// stays false.
        /// </summary>
        private bool bEnableRowSelectHighLight = true;
        /// <summary>
        /// This flag and the next one are copied into the Enabled state of the first two
        /// column-menu items, but only when sort items are shown.
        /// </summary>
        private bool bEnableSortAsendingMenu = true;
        private bool bEnableSortDesendingMenu = true;
        /// <summary>
        /// Set only by SetAlwaysCustomDrawNodeCell and never cleared. It makes CustomDrawNodeCell
        /// draw the text itself for any styled cell that no earlier branch handled.
        /// </summary>
        private bool bAlwaysCustomDrawNodeCell;
        /// <summary>
        /// False while redraw is suppressed, and OnPaint then skips all base painting. The
        /// constructor sets it true before any painting can happen.
        /// </summary>
        bool fReDraw;
        /// <summary>
        /// Used as a regular expression pattern by AddNode to split its parameter string. A null
        /// value makes the whole string one value.
        /// </summary>
        string delimiter;
        /// <summary>
        /// Maps a node id to its expanded flag. SaveExpandedState fills it only for nodes with
        /// children, and RestoreExpandedState applies it and then empties it.
        /// </summary>
        readonly IDictionary<int, bool> m_expandedState = new Dictionary<int, bool>();
        /// <summary>
        /// Maps a node id to the state-image rectangle that CustomDrawer reported during the last
        /// paint of that row. A later paint of the same row overwrites the entry.
        /// </summary>
        readonly IDictionary<int, Rect> m_pictureBounds = new Dictionary<int, Rect>();
        /// <summary>
        /// When false, BeforeExpand and BeforeCollapse refuse the change whenever the mouse pointer
        /// currently lies over a cell, whatever triggered the change.
        /// </summary>
        bool m_bAutoExpand;
        /// <summary>
        /// Holds the images registered by AddImage under caller-chosen ids. The same collection is
        /// handed to customDrawer, which draws pictures by those ids.
        /// </summary>
        ImageCollection imageCollection;
        CustomDrawer customDrawer;
        /// <summary>
        /// Created in InitializeComponent. It owns the ToolTipController built in InitControl, so
        /// it must exist before InitControl runs.
        /// </summary>
        IContainer components;
        /// <summary>
        /// The arrow area of both drop-down renderers is 14 pixels wide and 16 high. The themed
        /// renderer also makes the whole button 18 pixels high (16 plus 2), whatever the row
        /// height.
        /// </summary>
        static readonly Size m_dropDownArrowSize = new Size(14, 16);
        /// <summary>
        /// The memo editor, the check editor and emptyEditor are shared: AddColumn assigns the memo
        /// or check editor by column type, and emptyEditor is swapped in for cells whose value is
        /// null.
        /// </summary>
        RepositoryItemMemoEdit repositoryItemMemoEdit1;
        RepositoryItemCheckEdit repositoryItemCheckEdit1;
        RepositoryItem emptyEditor;
        string ColumnCustomMenuName;
        string ColumnCustomFormTitle;
        /// <summary>
        /// When false, the plain column menu removes its first two items instead of adding the
        /// clear-sorting item.
        /// </summary>
        bool bShowSortMenuItems = true;
        /// <summary>
        /// Selects the menu variant that drops the first three items and adds paste, copy and
        /// column insert or delete entries. It also suppresses the header's inner elements in
        /// CustomDrawColumnHeader.
        /// </summary>
        bool bStylesColumnMenu;
        /// <summary>
        /// Switches BestFitColumns to a fixed 2:1 split of the width left after column 0. It also
        /// strips four column-menu items and suppresses the header's inner elements.
        /// </summary>
        bool bCustomEqnStyleColMenu;
        /// <summary>
        /// Unless this is set, the popup menu handler returns at once and leaves the DevExpress
        /// menu as built.
        /// </summary>
        bool bSupportLocalizeFromClient;
        /// <summary>
        /// Host callback that LoadStringFromResource uses to fetch localized menu captions by
        /// index.
        /// </summary>
        ITreeListMessage messageHandler;

        /// <summary>
        /// Order matters here. InitializeComponent must create components before InitControl hands
        /// it to the ToolTipController, and the image collection must exist before the CustomDrawer
        /// is built over it.
        /// </summary>
        public TreeControlDotNET(ITreeListMessage messageHandler)
        {
            this.messageHandler = messageHandler;
            InitializeComponent();
            // Painting is enabled from the start, so OnPaint passes through until ReDraw or
            // PushDisableRedraw turns it off.
            fReDraw = true;
            m_bAutoExpand = true;
            imageCollection = new ImageCollection();
            customDrawer = new CustomDrawer(imageCollection);
            repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            emptyEditor = new RepositoryItem();
            InitControl();
        }
        //------------------------------------------------

        public string LoadStringFromResource(uint resIndex)
        {
            // Every menu caption in the popup handler is fetched through here by an integer index,
            // so the host's string table defines what each index reads.
            return messageHandler.LoadResourceString(resIndex);
        }

        // Methods
        private void InitializeComponent()
        {
            ((ISupportInitialize) this).BeginInit();
            components = new Container();
            ((ISupportInitialize) this).EndInit();
        }

        public void EnableColumnCustomizationMenu(bool EnableColumnCustomizationMenu)
        {
            bEnableColumnCustomizationMenu = EnableColumnCustomizationMenu;
        }

        public void EnableRowSelectHighLight(bool EnableRowSelectHighLight)
        {
            bEnableRowSelectHighLight = EnableRowSelectHighLight;
        }

        public void EnableSortAsendingMenu(bool bEnableSortAsend)
        {
            bEnableSortAsendingMenu = bEnableSortAsend;
        }

        public void EnableSortDesndingMenu(bool bEnableSortDesend)
        {
            bEnableSortDesendingMenu = bEnableSortDesend;
        }

        /// <summary>
        /// Passing true stops the Empty appearance from using its own back color, so the area below
        /// the last row is not filled with it. SetBackgroundImage relies on this to let its image
        /// show.
        /// </summary>
        public void MakeEmptySpaceTransparent(bool transparent)
        {
            Appearance.Empty.Options.UseBackColor = !transparent;
        }

        /// <summary>
        /// Only turns auto width off. Passing false leaves the current setting, so turning it back
        /// on takes SetViewOptions with AutoWidth.
        /// </summary>
        public void DisableColumnAutoWidth(bool bDisableAutoWidth)
        {
            if (bDisableAutoWidth)
            {
                OptionsView.AutoWidth = false;
            }
        }

        /// <summary>
        /// Calls the parameterless inherited overload; the positioning rules live in the
        /// ColumnsCustomization(Point) override below.
        /// </summary>
        public void CreateColumnCustomization()
        {
            ColumnsCustomization();
        }

        /// <summary>
        /// Resets the nesting counter before changing state, so any pending pushes are discarded.
        /// True ends a BeginUpdate and forces a Refresh; false begins one.
        /// </summary>
        private void ReDraw_(bool reDraw)
        {
            m_redrawCount = 0;
            fReDraw = reDraw;
            if (fReDraw)
            {
                EndUpdate();
                Refresh();
            }
            else
            {
                BeginUpdate();
            }
        }

        // Methods
        public void ReDraw(bool ReDraw)
        {
            while (m_redrawCount != 0)
            {
                PopDisableRedraw();
            }

            ReDraw_(ReDraw);
        }

        /// <summary>
        /// Only the first push suspends updates. For push, push, pop, pop, BeginUpdate runs once on
        /// the first push, and EndUpdate plus Refresh run once on the last pop.
        /// </summary>
        public void PushDisableRedraw()
        {
            if (m_redrawCount == 0)
            {
                ReDraw_(false);
            }
            m_redrawCount++;
        }

        public void PopDisableRedraw()
        {
            // Pops with nothing pushed are ignored, so the count never drops below zero.
            if (m_redrawCount <= 0) return;

            m_redrawCount--;

            if (m_redrawCount <= 0)
            {
                ReDraw_(true);
            }
        }

        /// <summary>
        /// While fReDraw is false, both the Paint event and the DevExpress painting are skipped,
        /// and the control keeps whatever was last on screen.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (fReDraw)
            {
                base.OnPaint(pe);
            }
        }

        /// <summary>
        /// Every node the tree creates becomes a CustomTreeListNode, which holds the row style, the
        /// per-cell style objects and the row height used by the methods here.
        /// </summary>
        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            return new CustomTreeListNode(nodeID, owner);
        }

        /// <summary>
        /// Lets columns hold a column style, a header style and a tag, which the column setters and
        /// the paint handlers read back through casts.
        /// </summary>
        protected override TreeListColumnCollection CreateColumns()
        {
            return new CustomTreeListColumnCollection(this);
        }

        /// <summary>
        /// Opens at most one form. For the default point, a first opening sizes a form tall enough
        /// for one row per column and places its bottom-right corner on the control's bottom-right
        /// corner in screen coordinates. Later openings reuse the location of the saved bounds.
        /// </summary>
        public override void ColumnsCustomization(Point location)
        {
            if (CustomizationForm != null)
                return;

            if (location == DevExpress.XtraEditors.Customization.CustomizationFormBase.DefaultPoint)
            {

                if (CustomizationFormBounds.IsEmpty)
                {
                    // One customization row per column lets the form list every column at once.
                    CustomizationRowCount = GetColumnCount();

                    int customizationWidth = TreeListCustomizationFormAccess.MinSize.Width;
                    // If the panel height is 35 and there are 5 columns, the height is 35 * 5 + 4
                    // = 179. The width is the form's minimum width.
                    int customizationHeight = ViewInfo.GetColumnPanelHeight() * CustomizationRowCount + 4;

                    // Have to correct width and height values with borders because without them could be out of form
                    int width = customizationWidth + SystemInformation.FrameBorderSize.Width * 2;
                    // The width adds the left and right frame borders, but the height adds only
                    // the caption height.
                    int height = customizationHeight + SystemInformation.CaptionHeight;

                    location = PointToScreen(new Point(Width, Height));

                    // A negative offset by the full size moves the top-left corner up and left, so
                    // the form ends where the control ends.
                    location.Offset(-width, -height);
                }
                else
                {
                    location = CustomizationFormBounds.Location;
                }

                location = DevExpress.Utils.ControlUtils.CalcLocation(location, location, Size);
            }
            base.ColumnsCustomization(location);

            // Hiding the form first lets Show(this) re-open it as a form owned by the tree.
            if (CustomizationForm != null)
            {
                CustomizationForm.Visible = false;
                CustomizationForm.Show(this);
            }
        }

        /// <summary>
        /// In equation-style mode nothing is measured. With a control width of 600 and column 0 at
        /// 150, column 1 gets 2 * 450 / 3 = 300 and column 2 gets 450 / 3 = 150, and applyAutoWidth
        /// is ignored.
        /// </summary>
        public override void BestFitColumns(bool applyAutoWidth)
        {
            if (bCustomEqnStyleColMenu)
            {
                int width = this.GetWidth() - this.GetColumnWidth(0);
                this.SetColumnWidth(1, (2 * width) / 3);
                this.SetColumnWidth(2, width / 3);
            }
            else
            {
                base.BestFitColumns(applyAutoWidth);
            }

        }

        /// <summary>
        /// Disposes any open customization form before the tree list itself is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (CustomizationForm != null)
            {
                CustomizationForm.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called once from the constructor. A second call would attach every handler again, so
        /// each event would be forwarded twice.
        /// </summary>
        public void InitControl()
        {
            DevExpress.Utils.Paint.XPaint.ForceTextRenderPaint();

            // The header row height starts at 35 pixels; SetColumnHeaderHeight changes it.
            ColumnPanelRowHeight = 35;

            // Turns off node resizing and turns on service-column population. SetBehaviorOptions
            // can change both later.
            OptionsBehavior.ResizeNodes = false;
            OptionsBehavior.PopulateServiceColumns = true;


            Appearance.VertLine.BackColor = SystemColors.WindowFrame;
            Appearance.HorzLine.BackColor = SystemColors.WindowFrame;

            // Focused cells and unfocused-selection rows reuse the selected-row colors, so the
            // focused cell does not stand out and the selection stays visible after focus leaves.
            Appearance.FocusedCell.BackColor = Appearance.SelectedRow.BackColor;
            Appearance.FocusedCell.ForeColor = Appearance.SelectedRow.ForeColor;

            Appearance.HideSelectionRow.BackColor = Appearance.SelectedRow.BackColor;
            Appearance.HideSelectionRow.ForeColor = Appearance.SelectedRow.ForeColor;
            Appearance.Row.TextOptions.WordWrap = WordWrap.NoWrap;

            LookAndFeel.SetFlatStyle();

            Paint += TreeControlDotNET_Paint;
            Click += TreeControlDotNET_Click;
            MouseDown += TreeControlDotNET_MouseDown;
            MouseUp += TreeControlDotNET_MouseUp;
            MouseMove += TreeControlDotNET_MouseMove;
            MouseDoubleClick += TreeControlDotNET_MouseDoubleClick;
            MouseClick += TreeControlDotNET_MouseClick;
            CellValueChanged += TreeControlDotNET_CellValueChanged;
            ShowingEditor += TreeControlDotNET_ShowingEditor;
            CustomNodeCellEdit += TreeControlDotNET_GetCustomNodeCellEdit;
            NodeCellStyle += TreeControlDotNET_GetCustomNodeCellStyle;
            CustomDrawNodeCell += TreeControlDotNET_CustomDrawNodeCell;
            CustomDrawNodeButton += TreeControlDotNET_CustomDrawNodeButton;
            CustomDrawColumnHeader += TreeControlDotNET_CustomDrawColumnHeader;
            CustomDrawNodeIndicator += TreeControlDotNET_CustomDrawNodeIndicator;
            CustomDrawNodeImages += TreeControlDotNET_CustomDrawNodeImages;
            CompareNodeValues += TreeControlDotNET_CompareNodeValues;
            BeforeCollapse += TreeControlDotNET_BeforeCollapse;
            BeforeExpand += TreeControlDotNET_BeforeExpand;
            CalcNodeHeight += TreeControlDotNET_CalcNodeHeight;
            AfterCollapse += TreeControlDotNET_AfterCollapse;
            AfterExpand += TreeControlDotNET_AfterExpand;
            // PopupMenuShowing does the menu localization and restructuring handled in
            // TreeControlDotNET_ShowTreeListMenu.
            PopupMenuShowing += TreeControlDotNET_ShowTreeListMenu;
            DragOver += TreeControlDotNET_DragOver;
            DragDrop += TreeControlDotNET_DragDrop;
            HandleDestroyed += TreeControlDotNET_HandleDestroyed;

            // Tool tips go through a controller owned by components, and its BeforeShow handler
            // suppresses tool tips for cells.
            ToolTipController = new DevExpress.Utils.ToolTipController(components);
            ToolTipController.BeforeShow += ToolTipController_BeforeShow;

            TopVisibleNodeIndexChanged += TreeControlDotNET_TopVisibleNodeIndexChanged;
            LeftCoordChanged += TreeControlDotNET_LeftCoordChanged;

            // Filtering is switched on so that FilterNodes can ask the host about each node
            // through the FilterNode handler.
            OptionsBehavior.EnableFiltering = true;
            FilterNode += TreeControlDotNET_FilterNode;

        }

        public void ShowControl()
        {
            Show();
        }

        public void HideControl()
        {
            Hide();
        }

        /// <summary>
        /// Reparents to the managed control that wraps the given window handle. A handle that
        /// belongs to no managed control gives null, which detaches the tree from its parent.
        /// </summary>
        public void SetParent(nint parent)//HWND
        {
            Parent = Control.FromHandle(parent);
        }

        public nint GetHandle()//HWND
        {
            return Handle;
        }

        /// <summary>
        /// Bounds are in the parent's client coordinates, whereas GetCellBounds returns coordinates
        /// inside this control.
        /// </summary>
        public Rect GetBounds()
        {
            Rect rect = new Rect();
            rect.X = Bounds.X;
            rect.Y = Bounds.Y;
            rect.Width = Bounds.Width;
            rect.Height = Bounds.Height;
            return rect;
        }

        /// <summary>
        /// A row with no view info, or a column with no cell info in that row, gives a zero Rect.
        /// </summary>
        public Rect GetCellBounds(int row, int col)
        {
            Rect rect = new Rect();

            RowInfo rowInfo = ViewInfo.RowsInfo[FindNodeByID(row)];
            if (rowInfo == null)
            {
                return rect;
            }

            CellInfo cellInfo = rowInfo[Columns[col]];
            if (cellInfo == null)
            {
                return rect;
            }

            rect.X = cellInfo.Bounds.X;
            rect.Y = cellInfo.Bounds.Y;
            rect.Width = cellInfo.Bounds.Width;
            rect.Height = cellInfo.Bounds.Height;

            return rect;
        }

        /// <summary>
        /// Returns the picture rectangle stored by the state image drawing, or an
        /// empty rectangle if none is stored.
        /// </summary>
        public Rect GetPictureBounds(int row)
        {
            TreeListNode node = FindNodeByID(row);
            Rect rect = new Rect() { X = 0, Y = 0, Width = 0, Height = 0 };

            // The rectangle is whatever DrawStateImage reported on the last paint of that row, so
            // it reflects the row's position at that paint.
            if (m_pictureBounds.TryGetValue(row, out Rect storedRect))
                rect = storedRect;

            return rect;
        }

        public int GetX()
        {
            return Left;
        }

        public int GetY()
        {
            return Top;
        }

        public int GetWidth()
        {
            return Width;
        }

        public int GetHeight()
        {
            return Height;
        }

        /// <summary>
        /// This and GetMousePointY read the global cursor position and convert it to client
        /// coordinates, which is the form GetRowByPoint and the other hit-test methods expect.
        /// </summary>
        public int GetMousePointX()
        {
            return PointToClient(Control.MousePosition).X;
        }

        public int GetMousePointY()
        {
            return PointToClient(Control.MousePosition).Y;
        }

        /// <summary>
        /// This and the next three converters each handle one axis, pairing it with 0 on the other
        /// axis. The translation does not depend on the unused axis.
        /// </summary>
        public int XToScreen(int x)
        {
            return PointToScreen(new Point(x, 0)).X;
        }

        public int YToScreen(int y)
        {
            return PointToScreen(new Point(0, y)).Y;
        }

        public int XToClient(int x)
        {
            return PointToClient(new Point(x, 0)).X;
        }

        public int YToClient(int y)
        {
            return PointToClient(new Point(0, y)).Y;
        }

        public void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void SetLocation(int x, int y)
        {
            Left = x;
            Top = y;
        }

        public void SetFocus()
        {
            Focus();
        }

        public void SetEnabled(bool enabled)
        {
            Enabled = enabled;
        }

        public void SetTabIndex(int tabIndex)
        {
            TabIndex = tabIndex;
        }

        /// <summary>
        /// Takes a GDI bitmap handle passed as an int. Image.FromHbitmap makes its own bitmap from
        /// it, so the handle stays the caller's to release. Making the Empty appearance transparent
        /// lets the image show below the rows.
        /// </summary>
        public void SetBackgroundImage(int lBitmap)
        {
            IntPtr hbitmap = new IntPtr(lBitmap);

            Image image = Image.FromHbitmap(hbitmap);

            if (Appearance.Empty != null)
            {
                Appearance.Empty.BackColor = WinFormsColor.Transparent;
            }

            BackgroundImage = image;
        }

        /// <summary>
        /// The value is used as a regular expression pattern, so characters such as | or . need
        /// escaping to match literally. For example, the pattern \| splits "a|b" into "a" and "b".
        /// </summary>
        public void SetDelimiter(string delimiter)
        {
            this.delimiter = delimiter;
        }

        public void SetRowHeight(int height)
        {
            // Sets the default height for all rows; the SetRowHeight(row, height) overload stores
            // a height on one node.
            RowHeight = height;
        }

        public void SetColumnHeaderHeight(int height)
        {
            ColumnPanelRowHeight = height;
        }

        public int GetColumnCount()
        {
            return Columns.Count;
        }

        /// <summary>
        /// Counts every node in the tree, including children of collapsed nodes, unlike
        /// GetVisibleNodesCount.
        /// </summary>
        public int GetNodeCount()
        {
            return AllNodesCount;
        }

        public int GetRootNodeCount()
        {
            return Nodes.Count;
        }

        public string GetKeyFieldName()
        {
            return KeyFieldName;
        }

        public void SetKeyFieldName(string keyFieldName)
        {
            KeyFieldName = keyFieldName;
        }

        /// <summary>
        /// Showing assigns an empty ImageList only if none is set, so an existing list is kept.
        /// Hiding removes it.
        /// </summary>
        public void ShowNodeImage(bool show)
        {
            if (!show)
            {
                SelectImageList = null;
            }
            else
            {
                if (SelectImageList == null)
                {
                    SelectImageList = new ImageList();
                }
            }
        }

        public void EnableColumnMenu(bool allow)
        {
            OptionsMenu.EnableColumnMenu = allow;
        }

        public void EnableFooterMenu(bool allow)
        {
            OptionsMenu.EnableFooterMenu = allow;
        }

        /// <summary>
        /// The int is cast to CustomViewOptionsFlags and matched against single values. A number
        /// that matches no case changes nothing, so options are set one at a time.
        /// </summary>
        public void SetViewOptions(int iOption, bool enabled)
        {
            switch ((CustomViewOptionsFlags)iOption)
            {
                case CustomViewOptionsFlags.AutoCalcPreviewLineCount:
                    {
                        OptionsView.AutoCalcPreviewLineCount = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.AutoWidth:
                    {
                        OptionsView.AutoWidth = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowButtons:
                    {
                        OptionsView.ShowButtons = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowColumns:
                    {
                        OptionsView.ShowColumns = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowFocusedFrame:
                    {
                        OptionsView.ShowFocusedFrame = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowHorzLines:
                    {
                        OptionsView.ShowHorzLines = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowIndentAsRowStyle:
                    {
                        OptionsView.ShowIndentAsRowStyle = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowIndicator:
                    {
                        OptionsView.ShowIndicator = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowPreview:
                    {
                        OptionsView.ShowPreview = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowRoot:
                    {
                        OptionsView.ShowRoot = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowRowFooterSummary:
                    {
                        OptionsView.ShowRowFooterSummary = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowSummaryFooter:
                    {
                        OptionsView.ShowSummaryFooter = enabled;
                        break;
                    }
                case CustomViewOptionsFlags.ShowVertLines:
                    {
                        OptionsView.ShowVertLines = enabled;
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Same scheme as SetViewOptions. MultiSelect is the one case that goes to OptionsSelection
        /// instead of OptionsBehavior.
        /// </summary>
        public void SetBehaviorOptions(int iOption, bool enabled)
        {
            switch ((CustomBehaviorOptionsFlags)iOption)
            {
                case CustomBehaviorOptionsFlags.AutoChangeParent:
                    {
                        OptionsBehavior.AutoChangeParent = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.AutoMoveRowFocus:
                    {
                        OptionsBehavior.AutoMoveRowFocus = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.AutoNodeHeight:
                    {
                        OptionsBehavior.AutoNodeHeight = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.AutoSelectAllInEditor:
                    {
                        OptionsBehavior.AutoSelectAllInEditor = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.CanCloneNodesOnDrop:
                    {
                        OptionsBehavior.CanCloneNodesOnDrop = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.CloseEditorOnLostFocus:
                    {
                        OptionsBehavior.CloseEditorOnLostFocus = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.ExpandNodeOnDrag:
                    {
                        OptionsBehavior.ExpandNodeOnDrag = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.DragNodes:
                    {
                        OptionsBehavior.DragNodes = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.Editable:
                    {
                        OptionsBehavior.Editable = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.EnterMovesNextColumn:
                    break;
                case CustomBehaviorOptionsFlags.KeepSelectedOnClick:
                    break;
                case CustomBehaviorOptionsFlags.MouseUpEditorActivation:
                    break;
                case CustomBehaviorOptionsFlags.MoveOnEdit:
                    break;
                case CustomBehaviorOptionsFlags.MultiSelect:
                    {
                        OptionsSelection.MultiSelect = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.PopulateServiceColumns:
                    {
                        OptionsBehavior.PopulateServiceColumns = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.ResizeNodes:
                    {
                        OptionsBehavior.ResizeNodes = enabled;
                        break;
                    }
                case CustomBehaviorOptionsFlags.ShowToolTips:
                    {
                        OptionsBehavior.ShowToolTips = enabled;
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// The named styles turn off the XP theme and the default look-and-feel so that the chosen
        /// Style takes effect. Any other value goes back to the default look-and-feel with the XP
        /// theme.
        /// </summary>
        public void SetLookStyle(int iStyle)
        {
            switch ((CustomControlStyle)iStyle)
            {
                case CustomControlStyle.Flat:
                    {
                        LookAndFeel.UseWindowsXPTheme = false;
                        LookAndFeel.UseDefaultLookAndFeel = false;
                        LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                        break;
                    }
                case CustomControlStyle.Style3D:
                    {
                        LookAndFeel.UseWindowsXPTheme = false;
                        LookAndFeel.UseDefaultLookAndFeel = false;
                        LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
                        break;
                    }
                case CustomControlStyle.Office2003:
                    {
                        LookAndFeel.UseWindowsXPTheme = false;
                        LookAndFeel.UseDefaultLookAndFeel = false;
                        LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
                        break;
                    }

                default:
                    {
                        LookAndFeel.UseWindowsXPTheme = true;
                        LookAndFeel.UseDefaultLookAndFeel = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Takes the index from CustomTreeListNode.GetIndex, while GetNodeIndex further down
        /// computes the position in the parent's or the root list; the two follow separate paths.
        /// </summary>
        public int GetNodeIndexById(int row)
        {
            CustomTreeListNode node = FindNodeByID(row) as CustomTreeListNode;
            if (node != null)
            {
                return node.GetIndex();
            }
            return InvalidNodeId;
        }

        /// <summary>
        /// Explicit implementation that forwards to the inherited TreeList.FilterNodes, whose
        /// filtering is answered node by node through the FilterNode handler.
        /// </summary>
        void ITreeControlDotNET.FilterNodes()
        {
            FilterNodes();
        }

        /// <summary>
        /// Clamps at the edge: for the first visible column it returns that same column rather than
        /// an invalid index. A hidden column has VisibleIndex -1 and gives -1. With visible order
        /// A, B, C, the previous of B is A's absolute index.
        /// </summary>
        public int GetPreVisibleColumnIndex(int col)
        {

            int index = GetColumnVisibleIndex(col);
            if (index == InvalidColumnIndex)
                return InvalidColumnIndex;

            if (index > 0)
                --index;

            return GetColumnIndexByVisibleIndex(index);
        }

        /// <summary>
        /// Mirror of GetPreVisibleColumnIndex: the last visible column returns itself, and the
        /// result is the absolute column index, not the visible position.
        /// </summary>
        public int GetNextVisibleColumnIndex(int col)
        {
                int index = GetColumnVisibleIndex(col);
                if (index == InvalidColumnIndex)
                    return InvalidColumnIndex;

                if (index < VisibleColumns.Count - 1)
                    index++;

                return GetColumnIndexByVisibleIndex(index);
        }

        /// <summary>
        /// Clamps like the column version: the first visible node returns its own id. A node whose
        /// visible index is -1 gives InvalidNodeId.
        /// </summary>
        public int GetPreVisibleNodeId(int nodeId)
        {
                int index = GetNodeVisibleIndex(nodeId);
                if (index == InvalidNodeId)
                    return InvalidNodeId;

                if (index > 0)
                    index--;

                return GetNodeIdByVisibleIndex(index);
        }

        /// <summary>
        /// The last visible node returns its own id, so callers detect the end by comparing the
        /// result with nodeId.
        /// </summary>
        public int GetNextVisibleNodeId(int nodeId)
        {
                int index = GetNodeVisibleIndex(nodeId);
                if (index == InvalidNodeId)
                    return InvalidNodeId;

                if (index < VisibleNodesCount - 1)
                    index++;

                return GetNodeIdByVisibleIndex(index);
        }

        /// <summary>
        /// col is the absolute column index, and node.GetValue(col) reads by that same index, so
        /// hiding or reordering columns does not change which value is returned.
        /// </summary>
        public object? GetCellValue(int row, int col)
        {

            TreeListNode node = FindNodeByID(row);
            TreeListColumn column = Columns[col];

            if (node == null || column == null)
            {
                return null;
            }

            object cellValue = node.GetValue(col);
            return cellValue;
        }

        /// <summary>
        /// Returns the caption set by AddColumn or SetColumnCaption, not a header DisplayText,
        /// which only the header painter uses.
        /// </summary>
        public object? GetColumnCaption(int col)
        {
            TreeListColumn column = Columns[col];

            if (column == null)
            {
                return null;
            }

            return column.Caption;
        }

        /// <summary>
        /// Writes through the node by absolute index. An unknown row or column leaves the tree
        /// unchanged without raising anything.
        /// </summary>
        public void SetCellValue(int row, int col, object cellValue)
        {

            TreeListNode node = FindNodeByID(row);
            TreeListColumn column = Columns[col];

            if (node != null && column != null)
            {
                node.SetValue(col, cellValue);
            }
        }

        public void SetColumnCaption(int col, string cellValue)
        {
            TreeListColumn column = Columns[col];

            if (column != null)
            {
                column.Caption = cellValue;
            }
        }

        public void SetAllowMultiSelection(bool bEnable)
        {
            OptionsSelection.MultiSelect = bEnable;
        }

        /// <summary>
        /// Tags live on the CustomTreeListCell for that column. The node must be a
        /// CustomTreeListNode, or nothing is stored.
        /// </summary>
        public void SetCellTag(int row, int col, int cellTag)
        {
            CustomTreeListNode node = FindNodeByID(row) as CustomTreeListNode;
            TreeListColumn column = Columns[col];

            if (node != null && column != null)
            {
                node.GetCell(col).SetTag(cellTag);
            }

        }

        /// <summary>
        /// Gives 0 both when no tag is set and for an unknown row or column, so a tag of 0 cannot
        /// be told apart from a missing one.
        /// </summary>
        public int GetCellTag(int row, int col)
        {
            CustomTreeListNode node = FindNodeByID(row) as CustomTreeListNode;
            TreeListColumn column = Columns[col];
            int tag = 0;

            if (node != null && column != null)
            {
                var tagObj = node.GetCell(col).GetTag();
                if (tagObj != null)
                {
                    // The stored tag has to unbox as int. SetCellTag only stores ints, so tags set
                    // through this class always do.
                    tag = (int)tagObj;
                }
            }

            return tag;
        }

        public void SetColumnTag(int col, int newTag)
        {
            CustomTreeListColumn column = Columns[col] as CustomTreeListColumn;

            if (column != null)
            {
                column.SetTag(newTag);
            }
        }

        /// <summary>
        /// Uses the same 0-means-none rule as GetCellTag, applied to column tags.
        /// </summary>
        public int GetColumnTag(int col)
        {
            CustomTreeListColumn column = Columns[col] as CustomTreeListColumn;
            int tag = 0;

            if (column != null)
            {
                var colTagObj = column.GetTag();
                if (colTagObj != null)
                {
                    tag = (int)colTagObj;
                }
            }

            return tag;
        }

        public void RemoveAllNodes()
        {
            ClearNodes();
        }

        /// <summary>
        /// Marks the node as having children before any are added, so the tree can show an expand
        /// button for it.
        /// </summary>
        public void SetHasChildren(int row)
        {
            TreeListNode node = FindNodeByID(row);
            node.HasChildren = true;
        }

        /// <summary>
        /// Adds every descendant to the selection depth-first, but not the node itself. For A with
        /// child B and grandchild C it adds B, then C. A node marked by SetHasChildren with no real
        /// children adds nothing.
        /// </summary>
        public void SelectOffspring(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node.HasChildren)
            {
                int count = node.Nodes.Count;
                for (int i = 0; i < count; i++)
                {
                    TreeListNode child = node.Nodes[i];
                    Selection.Add(child);
                    SelectOffspring(child.Id);
                }
            }
        }

        /// <summary>
        /// Siblings come from the parent's list, or from the root list for top-level nodes. The
        /// last sibling gives InvalidNodeId.
        /// </summary>
        public int GetNextSibling(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return InvalidNodeId;
            }

            TreeListNodes siblings;
            if (node.ParentNode != null)
            {
                siblings = node.ParentNode.Nodes;
            }
            else
            {
                siblings = Nodes;
            }

            int index = siblings.IndexOf(node);
            if (index + 1 == siblings.Count)
            {
                return InvalidNodeId;
            }
            return siblings[index + 1].Id;
        }

        public bool IsSelected(int row)
        {
            TreeListNode node = FindNodeByID(row);
            return Selection.Contains(node);
        }

        public void SelectNode(int row, bool bSelect)
        {
            TreeListNode node = FindNodeByID(row);
            if (node != null)
            {
                if (bSelect)
                {
                    Selection.Add(node);
                }
                else
                {
                    Selection.Remove(node);
                }
            }
        }

        /// <summary>
        /// Only CustomDrawColumnHeader reads Horz_Alignment. It maps Center and Far to string
        /// alignment, and it only runs for columns that have a header style, which this call
        /// creates.
        /// </summary>
        public void SetColumnHeaderAlignCenter(int col)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.Horz_Alignment = HorzAlignment.Center;
            }
        }

        public void SetCellAlignCenter(int row, int col)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.Horz_Alignment = HorzAlignment.Center;
            }
        }

        public void SetColumnHeaderFontGdiCharSet(int col, byte fontGdiCharSet)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetFontGdiCharSet(fontGdiCharSet);
            }
        }

        /// <summary>
        /// Selected colors replace the normal ones only while the row is Hot (see GetCustomStyle).
        /// Because the cell style is merged over the row style, a cell's own selected color wins.
        /// </summary>
        public void SetRowSelectedBackColor(int row, int iSelectedBackColor)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetSelectedBackColor(iSelectedBackColor);
            }
        }

        public void SetRowSelectedForeColor(int row, int iSelectedForeColor)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetSelectedForeColor(iSelectedForeColor);
            }
        }

        public void SetRowFontGdiCharSet(int row, byte gdiCharSet)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetFontGdiCharSet(gdiCharSet);
            }
        }

        public void SetAutoExpand(bool bAutoExpand)
        {
            m_bAutoExpand = bAutoExpand;
        }

        public void EnableColumnSort(int col, bool bEnable)
        {
            TreeListColumn column = Columns[col];
            if (column != null)
            {
                column.OptionsColumn.AllowSort = bEnable;
            }
        }

        /// <summary>
        /// Returns a boxed IntPtr.Zero, not null, both for an unknown id and for a node without a
        /// Tag, so callers compare against IntPtr.Zero.
        /// </summary>
        public object? GetNodeTag(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return IntPtr.Zero;
            }

            if (node.Tag != null)
            {
                return node.Tag;
            }
            else
            {
                return IntPtr.Zero;
            }
        }

        public void SetNodeTag(int row, object tag)
        {
            TreeListNode node = FindNodeByID(row);
            if (node != null)
            {
                node.Tag = tag;
            }
        }

        public void SetNodeVisible(int row, bool visible)
        {
            TreeListNode node = FindNodeByID(row);
            if (node != null)
            {
                node.Visible = visible;
            }
        }

        public int GetRootNodeId(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return InvalidNodeId;
            }

            TreeListNode rootNode = node.RootNode;
            if (rootNode == null)
            {
                return InvalidNodeId;
            }
            return rootNode.Id;
        }

        /// <summary>
        /// A top-level node and an unknown id both give InvalidNodeId.
        /// </summary>
        public int GetParentNodeId(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return InvalidNodeId;
            }

            TreeListNode parentNode = node.ParentNode;
            if (parentNode == null)
            {
                return InvalidNodeId;
            }
            return parentNode.Id;
        }

        /// <summary>
        /// An unknown id gives -1, which cannot clash with a real level because levels start at 0.
        /// </summary>
        public int GetNodeLevel(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return InvalidNodeId;
            }
            return node.Level;
        }

        /// <summary>
        /// Unlike GetNodeIndexById, this computes the position among siblings directly from the
        /// parent's list, or from the root list for top-level nodes.
        /// </summary>
        public int GetNodeIndex(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return InvalidNodeId;
            }

            if (node.ParentNode != null)
            {
                return node.ParentNode.Nodes.IndexOf(node);
            }
            return Nodes.IndexOf(node);
        }

        /// <summary>
        /// An unknown id is ignored. Otherwise the inherited SetNodeIndex moves the node to the
        /// given position.
        /// </summary>
        public void SetNodeIndex(int row, int index)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return;
            }
            base.SetNodeIndex(node, index);
        }

        /// <summary>
        /// Stores a per-node height on CustomTreeListNode, unlike SetRowHeight(int), which changes
        /// the default height of all rows.
        /// </summary>
        public void SetRowHeight(int row, int height)
        {
            CustomTreeListNode node = FindNodeByID(row) as CustomTreeListNode;
            if (node != null)
                node.RowHeight = height;
        }

        /// <summary>
        /// An unknown column gives -1, which a caller doing width arithmetic, as BestFitColumns
        /// does, would take as a width.
        /// </summary>
        public int GetColumnWidth(int col)
        {
            TreeListColumn column = Columns[col];
            if (column == null)
            {
                return InvalidColumnIndex;
            }

            return column.Width;
        }

        public void SetColumnWidth(int col, int width)
        {
            TreeListColumn column = Columns[col];

            if (column != null)
            {
                column.Width = width;
            }
        }

        public void SetColumnFixedLeft(int col, bool bFixedleft)
        {
            TreeListColumn column = Columns[col];
            if (column != null)
            {
                column.Fixed = bFixedleft ? FixedStyle.Left : FixedStyle.None;
            }
        }

        public bool GetColumnVisible(int col)
        {
            TreeListColumn column = Columns[col];

            if (column != null)
            {
                return column.Visible;
            }

            return false;
        }

        public void SetColumnVisible(int col, bool visible)
        {
            TreeListColumn column = Columns[col];

            if (column != null)
            {
                column.Visible = visible;
            }
        }

        /// <summary>
        /// trimType is cast straight to the DevExpress Trimming enum, so the host must pass that
        /// enum's numeric values. UseTextOptions makes the column's own text options apply instead
        /// of the defaults.
        /// </summary>
        public void SetColumnTextOptionTrimming(int col, int trimType)
        {
            TreeListColumn column = Columns[col];

            if (column != null)
            {
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.Trimming = (Trimming)trimType;
            }
        }

        public int GetNodeVisibleIndex(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node == null)
            {
                return InvalidNodeId;
            }
            return GetVisibleIndexByNode(node);
        }

        public int GetColumnVisibleIndex(int col)
        {

            TreeListColumn column = Columns[col];
            if (column == null)
            {
                return InvalidColumnIndex;
            }
            return column.VisibleIndex;
        }

        /// <summary>
        /// Visible indexes are positions among shown columns. Passing -1 hides the column, as
        /// AddColumn does for columns created invisible.
        /// </summary>
        public void SetColumnVisibleIndex(int col, int visibleIndex)
        {
            TreeListColumn column = Columns[col];
            if (column != null)
            {
                column.VisibleIndex = visibleIndex;
            }
        }

        public int GetVisibleColumnCount()
        {
            return VisibleColumns.Count;
        }

        public int GetVisibleNodesCount()
        {
            return VisibleNodesCount;
        }

        public int GetNodeIdByVisibleIndex(int visibleIndex)
        {
            TreeListNode node = GetNodeByVisibleIndex(visibleIndex);
            if (node == null)
            {
                return InvalidNodeId;
            }
            return node.Id;
        }

        /// <summary>
        /// Converts a visible position back to the absolute index that every other column method
        /// takes.
        /// </summary>
        public int GetColumnIndexByVisibleIndex(int visibleIndex)
        {
            TreeListColumn column = GetColumnByVisibleIndex(visibleIndex);
            if (column == null)
            {
                return -1;
            }
            return Columns.IndexOf(column);
        }

        public int GetSelectedNodesCount()
        {
            return Selection.Count;
        }

        /// <summary>
        /// selectedIndex runs from 0 to GetSelectedNodesCount() - 1, in the order of the Selection
        /// collection.
        /// </summary>
        public int GetSelectedNodeId(int selectedIndex)
        {
            TreeListNode visibleNode = Selection[selectedIndex];
            if (visibleNode == null)
            {
                return InvalidNodeId;
            }
            return visibleNode.Id;
        }

        public int GetFocusedCol()
        {
            if (FocusedColumn == null)
            {
                return InvalidColumnIndex;
            }
            return Columns.IndexOf(FocusedColumn);
        }

        public int GetFocusedRow()
        {
            if (FocusedNode == null)
            {
                return InvalidNodeId;
            }
            return FocusedNode.Id;
        }

        public void SetFocusedCol(int col)
        {
            TreeListColumn column = Columns[col];
            if (column != null)
            {
                FocusedColumn = column;
            }
        }

        public void SetFocusedRow(int row)
        {
            TreeListNode node = FindNodeByID(row);
            if (node != null)
            {
                FocusedNode = node;
            }
        }

        /// <summary>
        /// x and y are client coordinates, such as those from GetMousePointX and GetMousePointY or
        /// from XToClient and YToClient.
        /// </summary>
        public int GetColByPoint(int x, int y)
        {
            TreeListHitInfo hitInfo = CalcHitInfo(new Point(x, y));
            if (hitInfo.Column == null)
            {
                return InvalidColumnIndex;
            }
            return Columns.IndexOf(hitInfo.Column);
        }

        public int GetRowByPoint(int x, int y)
        {
            TreeListHitInfo hitInfo = CalcHitInfo(new Point(x, y));
            if (hitInfo.Node == null)
            {
                return InvalidNodeId;
            }
            return hitInfo.Node.Id;
        }

        /// <summary>
        /// Converts the DevExpress hit type into the host's CustomHitInfoType through
        /// EnumTypeConverter before casting it to int.
        /// </summary>
        public int GetHitInfoTypeByPoint(int x, int y)
        {
            TreeListHitInfo hitInfo = CalcHitInfo(new Point(x, y));
            return (int)EnumTypeConverter.GetCustomHitInfoType(hitInfo.HitInfoType);
        }

        /// <summary>
        /// Finds the node by its value in the KeyFieldName column, set through SetKeyFieldName.
        /// </summary>
        public int GetNodeIdByKeyValue(object keyValue)
        {
            TreeListNode node = FindNodeByKeyID(keyValue);
            if (node == null)
            {
                return InvalidNodeId;
            }
            return node.Id;
        }

        public int GetColumnIndexByFieldName(string fieldName)
        {
            TreeListColumn column = Columns[fieldName];
            if (column == null)
            {
                return InvalidColumnIndex;
            }
            return Columns.IndexOf(column);
        }

        public int GetTopVisibleNodeIndex()
        {
            return TopVisibleNodeIndex;
        }

        public void SetTopVisibleNodeIndex(int index)
        {
            TopVisibleNodeIndex = index;
        }

        /// <summary>
        /// Looks up both ids and hands the nodes to the inherited TreeList.MoveNode overload.
        /// </summary>
        public void MoveNode(int sourceNodeId, int destinationNodeId)
        {
            TreeListNode sourceNode = FindNodeByID(sourceNodeId);
            TreeListNode destinationNode = FindNodeByID(destinationNodeId);
            MoveNode(sourceNode, destinationNode);
        }

        public void RemoveNode(int row)
        {
            TreeListNode node = FindNodeByID(row);
            DeleteNode(node);
        }

        public void RemoveColumn(int col)
        {
            TreeListColumn column = Columns[col];
            Columns.Remove(column);
        }

        public void ClearColumns()
        {
            Columns.Clear();
        }

        public void ClearSelection()
        {
            Selection.Clear();
        }

        public void FullExpandNode(int nodeId)
        {
            TreeListNode node = FindNodeByID(nodeId);
            node.ExpandAll();
        }

        public bool IsExpanded(int nodeId)
        {
            TreeListNode node = FindNodeByID(nodeId);
            return node.Expanded;
        }

        public void CollapseNode(int nodeId)
        {
            TreeListNode node = FindNodeByID(nodeId);
            node.Expanded = false;
        }

        /// <summary>
        /// Registers an image under ID_Image in the collection shared with CustomDrawer. Cell,
        /// column, header and row styles refer to images only by this id.
        /// </summary>
        public void AddImage(int ID_Image, int lImage, int iImageType, int width, int height)
        {
            imageCollection.AddImage(ID_Image, lImage, iImageType, width, height);
        }

        /// <summary>
        /// Columns are appended, so the returned index is the new column's absolute index and also
        /// the position that AddNode and AddNodeEx fill in each row's value array. A visible column
        /// asks for a visible index equal to that index; adding visible, hidden, visible requests
        /// 0, -1 and 2.
        /// </summary>
        public int AddColumn(string property, string fieldName, string caption, bool visible, bool readOnly, object type, bool bCanMoved)
        {
            TreeListColumn column = Columns.AddField(fieldName);
            // The control name is prefixed with "treeListColumn", while lookups by name in
            // GetColumnIndexByFieldName use fieldName.
            column.Name = "treeListColumn" + property;
            column.Caption = caption;
            // type is kept in Tag and, when not null, must unbox to ColumnEditType, which selects
            // the shared memo or check editor. Other edit types keep the default editor.
            column.Tag = type;
            int index = Columns.IndexOf(column);
            column.OptionsColumn.ReadOnly = readOnly;
            column.VisibleIndex = visible ? index : -1;

            // AllowMove is only ever switched off here; passing true leaves the column's default.
            if (!bCanMoved)
            {
                column.OptionsColumn.AllowMove = bCanMoved;
            }

            if (type != null && (ColumnEditType)type == ColumnEditType.eMemoEdit)
            {
                column.ColumnEdit = repositoryItemMemoEdit1;
            }
            else
            {
                if (type != null && (ColumnEditType)type == ColumnEditType.eCheckEdit)
                {
                    column.ColumnEdit = repositoryItemCheckEdit1;
                }
            }
            return index;
        }

        /// <summary>
        /// Builds a node from a _RowInfo. The values go in column order, then a new row style and
        /// one new CellStyle per value replace the node's cells. Returns InvalidNodeId for a
        /// missing or empty cell array, an unknown parent, or an ArgumentException while building.
        /// </summary>
        public int AddNodeEx(_RowInfo rowInfo, int parentID)
        {
            int nodeId = InvalidNodeId;

            if (rowInfo.CellinfoArray == null || rowInfo.CellinfoArray.Length == 0)
            {
                return nodeId;
            }

            try
            {
                _CellInfo[] cellArray = rowInfo.CellinfoArray;
                object[] objectArray = new object[cellArray.Length];
                for (int i = 0; i < cellArray.Length; i++)
                {
                    objectArray[i] = cellArray[i].value;
                }

                // Goes through AddObjectNode, so a child node also expands its parent.
                CustomTreeListNode node = AddObjectNode(objectArray, parentID);
                if (node == null)
                {
                    return InvalidNodeId;
                }

                // A zero iNodeTag leaves Tag unset, and GetNodeTag then reports IntPtr.Zero in
                // both cases.
                if (rowInfo.iNodeTag != IntPtr.Zero)
                {
                    node.Tag = rowInfo.iNodeTag;
                }


                CellStyle rowStyle = new CellStyle();
                node.RowStyle = rowStyle;
                // A size of 0 or less and a null name leave those fields unset, so GetCustomStyle
                // fills them from the appearance font at paint time.
                if (rowInfo.RowFontSize > 0)
                {
                    rowStyle.FontSize = rowInfo.RowFontSize;
                }

                if (rowInfo.RowFont != null)
                {
                    rowStyle.FontName = rowInfo.RowFont;
                }


                for (int i = 0; i < cellArray.Length; i++)
                {
                    _CellInfo cellInfo = cellArray[i];

                    // Columns[i] is looked up for every value, so the value count is expected to
                    // match the columns added by AddColumn.
                    CustomTreeListCell cell = new CustomTreeListCell(node, Columns[i] as CustomTreeListColumn);
                    CellStyle cellStyle = new CellStyle();

                    cell.CellStyle = cellStyle;

                    node.Cells[i] = cell;

                    // Negative values mean "not set". For example, nPic = -1 leaves ID_Image
                    // unset, so the cell draws no picture and takes the text branches instead.
                    if (cellInfo.nPic >= 0)
                    {
                        cellStyle.ID_Image = cellInfo.nPic;
                    }

                    if (cellInfo.ForeColor >= 0)
                    {
                        cellStyle.SetForeColor(cellInfo.ForeColor);
                    }

                    if (cellInfo.BackColor >= 0)
                    {
                        cellStyle.SetBackColor(cellInfo.BackColor);
                    }

                    if (cellInfo.DisplayText != null)
                    {
                        cellStyle.DisplayText = cellInfo.DisplayText;
                    }
                }

                nodeId = node.Id;
            }

            catch (ArgumentException)
            {
                nodeId = InvalidNodeId;
            }

            return nodeId;
        }

        /// <summary>
        /// Splits the parameters with the delimiter pattern and appends a node under parentNodeId,
        /// with InvalidNodeId meaning a root. Unlike AddNodeEx it creates no styles; the Set*
        /// methods create them on demand.
        /// </summary>
        public int AddNode(string parameters, int parentNodeId)
        {
            object[] objects = ParseParameters(parameters, delimiter);

            CustomTreeListNode node = AddObjectNode(objects, parentNodeId);
            return node.Id;
        }

        public void SetColumnCustomMenuName(string name)
        {
            ColumnCustomMenuName = name;
        }

        public void SetColumnCustomFormName(string name)
        {
            ColumnCustomFormTitle = name;
        }

        public void ShowContextMenuSortItems(bool bShow)
        {
            bShowSortMenuItems = bShow;
        }

        public void SetStylesColumnMenu(bool bStyle)
        {
            bStylesColumnMenu = bStyle;
        }

        public void SetCustomEqnStyleColMenu(bool bStyle)
        {
            bCustomEqnStyleColMenu = bStyle;
        }

        public void SetSupportLocalizeFromClient(bool bSupport)
        {
            bSupportLocalizeFromClient = bSupport;
        }

        /// <summary>
        /// A parentNodeId of -1 appends a root node. A non-negative id appends under that node and
        /// expands the parent so the new child is shown. Any other negative value, or an unknown
        /// parent, gives null.
        /// </summary>
        private CustomTreeListNode AddObjectNode(object[] parametersArray, int parentNodeId)
        {
            TreeListNode? node = null;

            if (parentNodeId == InvalidNodeId)
            {
                node = AppendNode(parametersArray, null);
            }
            else if (parentNodeId >= 0)
            {
                TreeListNode parentNode = FindNodeByID(parentNodeId);
                if (parentNode != null)
                {
                    node = AppendNode(parametersArray, parentNode);
                    if (!parentNode.Expanded)
                    {
                        parentNode.Expanded = true;
                    }
                }
            }

            if (node != null)
            {
                // Both image indexes are -1, so the node shows no image from the image list. Row
                // pictures are drawn by the CustomDrawNodeImages handler.
                node.ImageIndex = InvalidNodeId;
                node.SelectImageIndex = InvalidNodeId;
            }

            return node as CustomTreeListNode;
        }

        /// <summary>
        /// With delimiter "," the string "a,b,,c" becomes four string values: a, b, an empty string
        /// and c. A null parameters or delimiter gives a single-element array holding parameters.
        /// </summary>
        private object[] ParseParameters(string parameters, string? delimiter)
        {
            if (parameters == null || delimiter == null)
            {
                return new object[] { parameters };
            }

            Regex regex = new Regex(delimiter);
            object[] strings = regex.Split(parameters);
            return strings;
        }

        /// <summary>
        /// The index overload creates the header style on first use so that setters have somewhere
        /// to write. The column overload below only reads it and returns null when none exists,
        /// which is how header painting skips columns nobody styled.
        /// </summary>
        private CellStyle? GetColumnHeaderStyle(int col)
        {

            CustomTreeListColumn? column = Columns[col] as CustomTreeListColumn;

            if (column == null)
            {
                return null;
            }

            if (column.ColumnHeaderStyle == null)
            {
                column.ColumnHeaderStyle = new CellStyle();
            }

            return column.ColumnHeaderStyle;
        }

        private CellStyle? GetColumnHeaderStyle(CustomTreeListColumn column)
        {
            if (column == null)
            {
                return null;
            }

            return column.ColumnHeaderStyle;
        }

        public void SetColumnHeaderBackColor(int col, int iBackColor)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetBackColor(iBackColor);
            }
        }

        public void SetColumnHeaderForeColor(int col, int iForeColor)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetForeColor(iForeColor);
            }
        }

        public void SetColumnHeaderPicture(int col, int ID_Image)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetPicture(ID_Image);
            }
        }

        public void SetColumnHeaderFontName(int col, string fontName)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetFontName(fontName);
            }
        }

        public void SetColumnHeaderFontSize(int col, float fontSize)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetFontSize(fontSize);
            }
        }

        public void SetColumnHeaderDisplayText(int col, string displayText)
        {
            CellStyle? colHeaderStyle = GetColumnHeaderStyle(col);
            if (colHeaderStyle != null)
            {
                colHeaderStyle.SetDisplayText(displayText);
            }
        }

        public void SetColumnOptions(int col, int iOption, bool enabled)
        {
            CustomTreeListColumn? column = Columns[col] as CustomTreeListColumn;
            if (column != null)
            {
                column.SetOptions(iOption, enabled);
            }
        }

        /// <summary>
        /// Same split as the header styles: the index overload creates the style for setters, and
        /// the column overload only reads it for painting.
        /// </summary>
        private CellStyle? GetColumnStyle(int col)
        {
            CustomTreeListColumn? column = Columns[col] as CustomTreeListColumn;

            if (column == null)
            {
                return null;
            }

            if (column.ColumnStyle == null)
            {
                column.ColumnStyle = new CellStyle();
            }

            return column.ColumnStyle;
        }

        private CellStyle GetColumnStyle(CustomTreeListColumn column)
        {
            if (column == null)
            {
                return null;
            }

            return column.ColumnStyle;
        }

        public void SetColumnBackColor(int col, int iBackColor)
        {
            CellStyle? colStyle = GetColumnStyle(col);
            if (colStyle != null)
            {
                colStyle.SetBackColor(iBackColor);
            }
        }

        public void SetColumnForeColor(int col, int iForeColor)
        {
            CellStyle? colStyle = GetColumnStyle(col);
            if (colStyle != null)
            {
                colStyle.SetForeColor(iForeColor);
            }
        }

        public void SetColumnPicture(int col, int ID_Image)
        {
            CellStyle? colStyle = GetColumnStyle(col);
            if (colStyle != null)
            {
                colStyle.SetPicture(ID_Image);
            }
        }

        public void SetColumnFontName(int col, string fontName)
        {
            CellStyle? colStyle = GetColumnStyle(col);
            if (colStyle != null)
            {
                colStyle.SetFontName(fontName);
            }
        }

        public void SetColumnFontSize(int col, float fontSize)
        {
            CellStyle? colStyle = GetColumnStyle(col);
            if (colStyle != null)
            {
                colStyle.SetFontSize(fontSize);
            }
        }

        /// <summary>
        /// Collects the text of every node by running GetDataOperation through the node iterator,
        /// then writes it out, replacing any existing file. The file is left read-only, so an
        /// existing one is first reset to Normal attributes, because File.CreateText cannot
        /// overwrite a read-only file.
        /// </summary>
        public void ExportDataToTxt(string filename)
        {
            GetDataOperation operation = new GetDataOperation(this);
            NodesIterator.DoOperation(operation);
            if (!File.Exists(filename))
            {
                using (StreamWriter sw = File.CreateText(filename)) //create a file named filename
                {
                    sw.Write(operation.GetNodesText());//write txt
                    File.SetAttributes(filename, FileAttributes.ReadOnly);//file is readOnly
                }
            }
            else
            {
                File.SetAttributes(filename, FileAttributes.Normal);
                using (StreamWriter sw = File.CreateText(filename)) //create a file named filename
                {
                    sw.Write(operation.GetNodesText());//write txt
                    File.SetAttributes(filename, FileAttributes.ReadOnly);//file is readOnly
                }
            }
        }

        /// <summary>
        /// Can only hide the indicator; true changes nothing, so SetViewOptions with ShowIndicator
        /// is the way to show it again.
        /// </summary>
        public void ShowRowIndicator(bool bshow)
        {
            if (!bshow)
            {
                OptionsView.ShowIndicator = bshow;
            }
        }

        /// <summary>
        /// The setter-side lookup: it creates the cell's style on first use, so any Set call on a
        /// cell makes that cell take part in custom painting.
        /// </summary>
        private CellStyle GetCellStyle(int row, int col)
        {

            CustomTreeListColumn? column = Columns[col] as CustomTreeListColumn;
            CustomTreeListNode? node = FindNodeByID(row) as CustomTreeListNode;
            if (node == null || column == null)
            {
                return null;
            }
            CustomTreeListCell cell = node.GetCell(col);
            if (cell.CellStyle == null)
            {
                cell.CellStyle = new CellStyle();
            }

            return cell.CellStyle;
        }

        /// <summary>
        /// The paint-side lookup. It indexes node.Cells by the column's absolute index and returns
        /// null when that slot holds no CustomTreeListCell, so painting never creates styles.
        /// </summary>
        private CellStyle GetCellStyle(CustomTreeListNode node, CustomTreeListColumn column)
        {
            if (node == null || column == null)
            {
                return null;
            }

            CustomTreeListCell? cell = node.Cells[Columns.IndexOf(column)] as CustomTreeListCell;
            if (cell == null)
            {
                return null;
            }
            return cell.CellStyle;
        }

        public void SetCellBackColor(int row, int col, int iBackColor)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetBackColor(iBackColor);
            }
        }

        public void SetCellForeColor(int row, int col, int iForeColor)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetForeColor(iForeColor);
            }
        }

        public void SetCellRenderAsDropDownButton(int row, int col, bool renderAsDropDownButton)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.RenderAsDropDownButton = renderAsDropDownButton;
            }
        }

        public void SetCellPicture(int row, int col, int ID_Image)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetPicture(ID_Image);
            }
        }

        public void SetCellFontName(int row, int col, string fontName)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetFontName(fontName);
            }
        }

        public void SetCellFontSize(int row, int col, float fontSize)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetFontSize(fontSize);
            }
        }

        public void SetCellDisplayText(int row, int col, string displayText)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetDisplayText(displayText);
            }
        }

        /// <summary>
        /// Creates the row style on first use. CustomDrawNodeImages calls this overload too, so
        /// painting a node's image area gives it an empty row style.
        /// </summary>
        private CellStyle GetRowStyle(int row)
        {

            CustomTreeListNode? node = FindNodeByID(row) as CustomTreeListNode;
            if (node == null)
            {
                return null;
            }
            if (node.RowStyle == null)
            {
                node.RowStyle = new CellStyle();
            }

            return node.RowStyle;
        }

        private CellStyle? GetRowStyle(CustomTreeListNode node)
        {
            if (node == null)
            {
                return null;
            }

            return node.RowStyle;
        }

        public void SetRowBackColor(int row, int iBackColor)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetBackColor(iBackColor);
            }

        }

        public void SetRowForeColor(int row, int iForeColor)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetForeColor(iForeColor);
            }
        }

        public void SetRowFontName(int row, string fontName)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetFontName(fontName);
            }
        }

        public void SetRowFontSize(int row, float fontSize)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetFontSize(fontSize);
            }
        }

        public void SetRowFontBold(int row, bool bold)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetFontBold(bold);
            }
        }

        /// <summary>
        /// Shade makes CustomDrawNodeCell hatch every cell of the row with black diagonal lines and
        /// skip its text and picture. Because booleans merge by OR, it also spreads to cells that
        /// have their own styles.
        /// </summary>
        public void SetRowShadeStyle(int row, bool bShade)
        {
            CellStyle? rowStyle = GetRowStyle(row);
            if (rowStyle != null)
            {
                rowStyle.SetShade(bShade);
            }
        }

        /// <summary>
        /// Passed to CustomDrawer.DrawPicture as its centering argument when a cell picture is
        /// drawn.
        /// </summary>
        public void SetColPicHCenter(int col, bool bCenter)
        {
            CellStyle? colStyle = GetColumnStyle(col);
            if (colStyle != null)
            {
                colStyle.SetPicHCenter(bCenter);
            }
        }

        /// <summary>
        /// Precedence is cell over row over column. If the cell back color is empty, the row's is
        /// red and the column's is blue, the result is red. If no row or column style exists, the
        /// cell's own style object comes back unchanged, null included.
        /// </summary>
        private CellStyle? GetCombinedCellStyle(CustomTreeListNode node, CustomTreeListColumn column)
        {
            CellStyle? rowStyle = GetRowStyle(node);
            CellStyle? colStyle = GetColumnStyle(column);
            CellStyle? cellStyle = GetCellStyle(node, column);

            cellStyle = CombineCellStyle(cellStyle, rowStyle);
            cellStyle = CombineCellStyle(cellStyle, colStyle);
            return cellStyle;
        }

        /// <summary>
        /// Works on a copy, so stored styles are not changed. Booleans merge by OR, so a child
        /// cannot turn off a parent's bold. Colors count as unset when IsEmpty, the font name when
        /// null, and the size when 0 or less. ID_Image, ID_ImageState, DisplayText, Horz_Alignment,
        /// RenderAsDropDownButton and FontGdiCharSet are not read from the parent.
        /// </summary>
        private CellStyle? CombineCellStyle(CellStyle childStyle, CellStyle parentStyle)
        {
            if (parentStyle == null)
            {
                return childStyle;
            }

            CellStyle cellStyle = new CellStyle(childStyle);
            cellStyle.FontBold = !cellStyle.FontBold ? parentStyle.FontBold : cellStyle.FontBold;
            cellStyle.Shade = !cellStyle.Shade ? parentStyle.Shade : cellStyle.Shade;
            cellStyle.PicHCenter = !cellStyle.PicHCenter ? parentStyle.PicHCenter : cellStyle.PicHCenter;
            cellStyle.BackColor = cellStyle.BackColor.IsEmpty ? parentStyle.BackColor : cellStyle.BackColor;
            cellStyle.ForeColor = cellStyle.ForeColor.IsEmpty ? parentStyle.ForeColor : cellStyle.ForeColor;
            cellStyle.FontName = cellStyle.FontName == null ? parentStyle.FontName : cellStyle.FontName;
            cellStyle.FontSize = cellStyle.FontSize <= 0f ? parentStyle.FontSize : cellStyle.FontSize;
            cellStyle.SelectedBackColor = cellStyle.SelectedBackColor.IsEmpty ?
                    parentStyle.SelectedBackColor : cellStyle.SelectedBackColor;
            cellStyle.SelectedForeColor = cellStyle.SelectedForeColor.IsEmpty ?
                    parentStyle.SelectedForeColor : cellStyle.SelectedForeColor;
            cellStyle.FontUnderLine = !cellStyle.FontUnderLine ? parentStyle.FontUnderLine : cellStyle.FontUnderLine;

            return cellStyle;
        }

        /// <summary>
        /// Fills gaps from the DevExpress appearance: a missing font name, a size of 0 or less, and
        /// a char set of 0. When Hot, the appearance colors replace the style's own, and then any
        /// selected colors override them. A yellow row with no SelectedBackColor, when selected,
        /// paints in the appearance back color; with SelectedBackColor green it paints green.
        /// </summary>
        private CellStyle? GetCustomStyle(CellStyle? cellStyle, AppearanceObject defaultStyle, bool Hot)
        {
            if (cellStyle == null)
            {
                return null;
            }

            CellStyle customStyle = new CellStyle(cellStyle);
            if (customStyle.FontName == null)
            {
                customStyle.FontName = defaultStyle.Font.Name;
            }
            if (customStyle.FontSize <= 0)
            {
                customStyle.FontSize = defaultStyle.Font.Size;
            }
            if (customStyle.FontGdiCharSet == 0)
            {
                customStyle.FontGdiCharSet = defaultStyle.Font.GdiCharSet;
            }
            if (customStyle.BackColor.IsEmpty || Hot)
            {
                customStyle.BackColor = defaultStyle.BackColor;
            }
            if (customStyle.ForeColor.IsEmpty || Hot)
            {
                customStyle.ForeColor = defaultStyle.ForeColor;
            }
            if (Hot && !customStyle.SelectedBackColor.IsEmpty)
            {
                customStyle.BackColor = customStyle.SelectedBackColor;
            }
            if (Hot && !customStyle.SelectedForeColor.IsEmpty)
            {
                customStyle.ForeColor = customStyle.SelectedForeColor;
            }
            return customStyle;
        }

        /// <summary>
        /// A right press on a cell becomes CellRightMouse, with the node id and absolute column;
        /// every other press is a plain MouseDown. A right press on a cell therefore sends no
        /// MouseDown.
        /// </summary>
        private void TreeControlDotNET_MouseDown(object sender, MouseEventArgs e)
        {
            CustomMouseButtons customButton = EnumTypeConverter.GetCustomMouseButtons(e.Button);
            try
            {
                TreeListHitInfo hitInfo = CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.HitInfoType == HitInfoType.Cell && e.Button == MouseButtons.Right)
                {
                    RaiseEventMessage(CustomEventType.CellRightMouse, new CellRightClickData(hitInfo.Node.Id,
                        Columns.IndexOf(hitInfo.Column),
                        e.X, e.Y,
                        customButton));
                }
                else
                {
                    RaiseEventMessage(CustomEventType.MouseDown, new MouseButtonData(e.X, e.Y, customButton));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every release is forwarded with its button, whatever lies under the pointer.
        /// </summary>
        private void TreeControlDotNET_MouseUp(object sender, MouseEventArgs e)
        {
            CustomMouseButtons customButton = EnumTypeConverter.GetCustomMouseButtons(e.Button);

            try
            {
                RaiseEventMessage(CustomEventType.MouseUp, new MouseButtonData(e.X, e.Y, customButton));
            }
            catch
            {
            }
        }

        private void TreeControlDotNET_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                RaiseEventMessage(CustomEventType.MouseMove, new MousePositionData(e.X, e.Y));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only left double-clicks on cells are reported; double-clicks elsewhere send nothing.
        /// </summary>
        private void TreeControlDotNET_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            CustomMouseButtons customButton = EnumTypeConverter.GetCustomMouseButtons(e.Button);
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    TreeListHitInfo hitInfo = CalcHitInfo(new Point(e.X, e.Y));
                    if (hitInfo.HitInfoType == HitInfoType.Cell)
                    {
                        RaiseEventMessage(CustomEventType.CellLeftMouseDoubleClick, new CellLeftDoubleClickData(hitInfo.Node.Id,
                            Columns.IndexOf(hitInfo.Column),
                            e.X, e.Y));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports left clicks that land outside cells. Clicks on cells reach the host through the
        /// Click handler, which sends the focused cell position.
        /// </summary>
        private void TreeControlDotNET_MouseClick(object sender, MouseEventArgs e)
        {
            CustomMouseButtons customButton = EnumTypeConverter.GetCustomMouseButtons(e.Button);
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    TreeListHitInfo hitInfo = CalcHitInfo(new Point(e.X, e.Y));
                    if (hitInfo.HitInfoType != HitInfoType.Cell)
                    {
                        RaiseEventMessage(CustomEventType.MouseClick, new MousePositionData(e.X, e.Y));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Root-level nodes compare as equal to anything, so the host is only asked about pairs
        /// below the top level. The host receives the column index, both ids, the sort order and
        /// the default result, and may overwrite sortNodeData.result; if raising throws, the
        /// default result stays.
        /// </summary>
        private void TreeControlDotNET_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            try
            {
                if (e.Node1.Level == 0 || e.Node2.Level == 0)
                {
                    e.Result = 0;
                    return;
                }
                int customSortOrder = (int)EnumTypeConverter.GetCustomSortOrder(e.SortOrder);

                SortNodeData sortNodeData = new SortNodeData(Columns.IndexOf(e.Column), e.Node1.Id, e.Node2.Id, customSortOrder, e.Result);

                RaiseEventMessage(CustomEventType.SortNode, sortNodeData);

                e.Result = sortNodeData.result;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the focused node id and focused column index rather than the click position, and
        /// only when both a focused row and a focused column exist.
        /// </summary>
        private void TreeControlDotNET_Click(object sender, EventArgs e)
        {
            try
            {
                if (FocusedRow != null && FocusedColumn != null)
                {
                    int row = FocusedNode.Id;
                    int column = Columns.IndexOf(FocusedColumn);
                    RaiseEventMessage(CustomEventType.Click, new CellPosition(row, column));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This and the AfterExpand handler report only the node id. Which state the node ended in
        /// follows from the event type.
        /// </summary>
        private void TreeControlDotNET_AfterCollapse(object? sender, NodeEventArgs e)
        {
            try
            {
                RaiseEventMessage(CustomEventType.AfterCollapse, new ExpandCollapseData(e.Node.Id));
            }
            catch
            {
            }
        }

        private void TreeControlDotNET_AfterExpand(object? sender, NodeEventArgs e)
        {
            try
            {
                RaiseEventMessage(CustomEventType.AfterExpand, new ExpandCollapseData(e.Node.Id));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cells whose value is null get a plain RepositoryItem, so the memo or check editor set by
        /// AddColumn is not used for empty cells.
        /// </summary>
        private void TreeControlDotNET_GetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            object value = e.Node.GetValue(e.Column.AbsoluteIndex);
            if (value == null)
            {
                e.RepositoryItem = emptyEditor;
            }
        }

        private Font BuildFont(CellStyle cellStyle, Font defaultFont)
        {
            // A style with no font name is expected to have been filled by GetCustomStyle; a null
            // or unknown name falls back to the appearance font.
            FontFamily fontFamily;
            try
            {
                fontFamily = new FontFamily(cellStyle.FontName);
            }
            catch (System.Exception)
            {
                return defaultFont;
            }

            // The style is chosen in order: the appearance font's style if the family supports it,
            // otherwise the first available of Regular, Bold, Italic, Strikeout and Underline. If
            // none is available, the appearance style is tried anyway.
            var fontStyle = defaultFont.Style;

            Font font;

            if (fontFamily.IsStyleAvailable(defaultFont.Style))
            {
                fontStyle = defaultFont.Style;
            }
            else if (fontFamily.IsStyleAvailable(FontStyle.Regular))
            {
                fontStyle = FontStyle.Regular;
            }
            else if (fontFamily.IsStyleAvailable(FontStyle.Bold))
            {
                fontStyle = FontStyle.Bold;
            }
            else if (fontFamily.IsStyleAvailable(FontStyle.Italic))
            {
                fontStyle = FontStyle.Italic;
            }
            else if (fontFamily.IsStyleAvailable(FontStyle.Strikeout))
            {
                fontStyle = FontStyle.Strikeout;
            }
            else if (fontFamily.IsStyleAvailable(FontStyle.Underline))
            {
                fontStyle = FontStyle.Underline;
            }
            
            // Font construction can still fail, for example when FontSize is 0 or less. Any
            // exception falls back to the appearance font.
            try
            {
                font = new Font(cellStyle.FontName, cellStyle.FontSize,
                    fontStyle,
                    defaultFont.Unit, cellStyle.FontGdiCharSet, defaultFont.GdiVerticalFont);
            }
            catch (System.Exception)
            {
                font = defaultFont;
            }

            return font;
        }

        /// <summary>
        /// Hot here includes the focused node, while CustomDrawNodeCell counts only selected nodes.
        /// A focused but unselected row therefore gets selection colors in its appearance, but not
        /// in the colors the custom draw handler uses.
        /// </summary>
        private void TreeControlDotNET_GetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            CellStyle cellStyle = GetCombinedCellStyle(e.Node as CustomTreeListNode,
                        e.Column as CustomTreeListColumn);
            if (cellStyle != null)
            {
                bool Hot = (Selection.Contains(e.Node) || e.Node == FocusedNode) && bEnableRowSelectHighLight;
                cellStyle = GetCustomStyle(cellStyle, e.Appearance, Hot);
                Font defaultFont = e.Appearance.Font;

                Font font = BuildFont(cellStyle, defaultFont);

                e.Appearance.Font = font;
                e.Appearance.BackColor = cellStyle.BackColor;
                e.Appearance.ForeColor = cellStyle.ForeColor;
            }
        }

        /// <summary>
        /// A cell counts as disabled when its back color equals the InactiveCaption system color.
        /// In a 100-pixel-wide cell the button is 18 pixels high at the top, the text area is 100 -
        /// 4 - 14 = 82 wide and ends in an ellipsis, and the arrow sits 1 pixel inside the top and
        /// right edges.
        /// </summary>
        private static void RenderThemedDropDownButton(CustomDrawNodeCellEventArgs e)
        {
            bool isDisabled = WinFormsColor.FromKnownColor(KnownColor.InactiveCaption) == e.Appearance.BackColor;
            Rectangle bounds = e.Bounds;
            Rectangle rect = new Rectangle(bounds.X, bounds.Y, bounds.Width, m_dropDownArrowSize.Height + 2);
            System.Windows.Forms.VisualStyles.PushButtonState state =
                    isDisabled ? System.Windows.Forms.VisualStyles.PushButtonState.Disabled :
                    System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            ButtonRenderer.DrawButton(e.Graphics, rect, state);

            Rectangle textArea = new Rectangle(rect.X + 2, rect.Y + 2,
                    rect.Width - 4 - m_dropDownArrowSize.Width,
                    rect.Height - 4);

            TextFormatFlags flags = TextFormatFlags.Default;
            flags &= ~TextFormatFlags.NoClipping;
            flags |= TextFormatFlags.EndEllipsis;

            Color color = WinFormsColor.FromKnownColor(isDisabled ? KnownColor.InactiveCaptionText :
                    KnownColor.ControlText);
            TextRenderer.DrawText(e.Graphics, e.CellText, e.Appearance.Font, textArea, color, flags);

            Rectangle newArrowRect = new Rectangle(bounds.X + bounds.Width - m_dropDownArrowSize.Width - 1, bounds.Y + 1, m_dropDownArrowSize.Width, m_dropDownArrowSize.Height);
            var visualStyleElement = isDisabled ? System.Windows.Forms.VisualStyles.VisualStyleElement.ToolBar.SplitButtonDropDown.Disabled : System.Windows.Forms.VisualStyles.VisualStyleElement.ToolBar.SplitButtonDropDown.Normal;
            var vsr = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(visualStyleElement);
            vsr.DrawBackground(e.Graphics, newArrowRect);
        }

        /// <summary>
        /// Fallback when visual styles are unavailable. A sunken 3D border inset by 1 pixel fills
        /// the full cell height, the text wraps with an ellipsis inside a 2-pixel margin, and a
        /// classic combo arrow is placed right after the text area.
        /// </summary>
        private static void RenderUnthemedDropDownButton(CustomDrawNodeCellEventArgs e)
        {
            bool @disabled = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.InactiveCaption) == e.Appearance.BackColor;

            Rectangle bounds = e.Bounds;

            Rectangle rect = new Rectangle(
                bounds.X + 1, bounds.Y + 1, bounds.Width - 1, bounds.Height - 1
            );

            ControlPaint.DrawBorder3D(
                e.Graphics, rect, Border3DStyle.Sunken
            );

            Rectangle textArea = new Rectangle(
                rect.X + 2, rect.Y + 2,
                rect.Width - 4 - m_dropDownArrowSize.Width,
                rect.Height - 4
            );

            StringFormat sf = new StringFormat(StringFormat.GenericDefault);
            sf.FormatFlags &= ~StringFormatFlags.NoWrap;
            sf.Trimming |= StringTrimming.EllipsisCharacter;

            e.Appearance.DrawString(
                e.Cache, e.CellText, textArea, sf
            );

            Rectangle arrowRect = new Rectangle(
                textArea.X + textArea.Width, textArea.Y,
                m_dropDownArrowSize.Width, textArea.Height
            );

            ButtonState state = disabled ? ButtonState.Inactive : ButtonState.Normal;
            ControlPaint.DrawComboButton(
                e.Graphics, arrowRect, state
            );
        }

        /// <summary>
        /// VisualStyleRenderer.IsSupported is false when visual styles are off, and the
        /// ControlPaint drawing is used then.
        /// </summary>
        private static void RenderDropDownButton(CustomDrawNodeCellEventArgs e)
        {
            if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
            {
                RenderThemedDropDownButton(e);
            }
            else
            {
                RenderUnthemedDropDownButton(e);
            }
        }

        /// <summary>
        /// Yields every CustomTreeListNode at this level first, then each one's descendants, all
        /// lazily. Roots A and B, with A having child A1, yield A, B, A1. A node of another type is
        /// skipped together with its subtree.
        /// </summary>
        private static IEnumerable<CustomTreeListNode> GetAllNodes(TreeListNodes nodes)
        {
            var allCustomNodes = nodes.OfType<CustomTreeListNode>();

            var childNodes = allCustomNodes.SelectMany(customNode => GetAllNodes(customNode.Nodes), (customNode, child) => child);

            return allCustomNodes.Concat(childNodes);
        }

        /// <summary>
        /// The dictionary is cleared first, so an older snapshot is not mixed in. Only nodes with
        /// children are recorded, since only they can be expanded.
        /// </summary>
        public void SaveExpandedState()
        {
            m_expandedState.Clear();
            foreach (var customNode in GetAllNodes(Nodes))
            {
                int id = customNode.GetId();
                if (customNode.HasChildren())
                {
                    m_expandedState[id] = customNode.Expanded;
                }
            }
        }

        /// <summary>
        /// Matches nodes by id, so only nodes present under the same ids get their state back; ids
        /// with no node are ignored. The snapshot is consumed, so a second restore changes nothing.
        /// </summary>
        public void RestoreExpandedState()
        {
            foreach (var customNode in GetAllNodes(Nodes))
            {
                int id = customNode.GetId();
                if (m_expandedState.TryGetValue(id, out bool expanded))
                {
                    customNode.Expanded = expanded;
                }
            }
            m_expandedState.Clear();
        }

        /// <summary>
        /// Only cells with some row, column or cell style are custom drawn; the rest keep
        /// DevExpress painting. Branches run in order: shading, bold text, underlined text,
        /// picture, drop-down button, forced text. The three text and picture branches exclude each
        /// other through the FontBold and ID_Image tests, and the last two run only if nothing set
        /// Handled.
        /// </summary>
        private void TreeControlDotNET_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            CellStyle? cellStyle = GetCombinedCellStyle(e.Node as CustomTreeListNode,
                        e.Column as CustomTreeListColumn);

            if (cellStyle != null)
            {
                // Hot is based on selection only here, unlike the NodeCellStyle handler, which
                // also counts the focused node.
                bool Hot = Selection.Contains(e.Node) && bEnableRowSelectHighLight;
                cellStyle = GetCustomStyle(cellStyle, e.Appearance, Hot);

                Rectangle bounds = e.EditViewInfo.Bounds;

                // The background is filled over the editor bounds before any branch, so even the
                // hatch branch starts from the cell's resolved back color.
                DevExpress.Utils.Paint.XPaint.Graphics.FillRectangle(e.Graphics, cellStyle.BackBrush, bounds);

                // Draws black lines at a 3-pixel step over e.Bounds, then returns without text or
                // picture. Separate loop orders handle cells that are wider than tall and cells
                // that are not.
                if (cellStyle.Shade)
                {
                    Pen linePen = new Pen(Color.Black);
                    Rectangle rect = e.Bounds;
                    Point bottomLeft = rect.Location;
                    bottomLeft.Offset(0, rect.Height);
                    Point bottomRight = rect.Location;
                    bottomRight.Offset(rect.Width, 0);
                    Point Start = rect.Location, End = rect.Location;

                    if (rect.Width > rect.Height)
                    {
                        // Main Diagnal
                        while (Start.Y < bottomLeft.Y)
                        {
                            e.Graphics.DrawLine(linePen, Start, End);
                            Start.Offset(0, 3);
                            End.Offset(3, 0);
                        }

                        Start.Offset(Start.Y - bottomLeft.Y, -(Start.Y - bottomLeft.Y));
                        // Reverse Diagnal
                        while (End.X < bottomRight.X)
                        {
                            e.Graphics.DrawLine(linePen, Start, End);
                            Start.Offset(3, 0);
                            End.Offset(3, 0);
                        }

                        End.Offset(-(End.X - bottomRight.X), End.X - bottomRight.X);
                        // Main Diagnal
                        while (End.Y < bottomLeft.Y)
                        {
                            e.Graphics.DrawLine(linePen, Start, End);
                            Start.Offset(3, 0);
                            End.Offset(0, 3);
                        }
                    }
                    else
                    {
                        // Reverse Diagnal
                        while (End.X < bottomRight.X)
                        {
                            e.Graphics.DrawLine(linePen, Start, End);
                            Start.Offset(0, 3);
                            End.Offset(3, 0);
                        }

                        // Main Diagnal
                        End.Offset(-(End.X - bottomRight.X), End.X - bottomRight.X);
                        while (Start.Y < bottomLeft.Y)
                        {
                            e.Graphics.DrawLine(linePen, Start, End);
                            Start.Offset(0, 3);
                            End.Offset(0, 3);
                        }

                        Start.Offset(Start.Y - bottomLeft.Y, -(Start.Y - bottomLeft.Y));
                        // Reverse Diagnal
                        while (Start.X < bottomRight.X)
                        {
                            e.Graphics.DrawLine(linePen, Start, End);
                            Start.Offset(3, 0);
                            End.Offset(0, -3);
                        }
                    }
                    e.Handled = true;
                    return;
                }

                // Bold text uses DisplayText when set, otherwise the cell text, and adds underline
                // when FontUnderLine is also set.
                if (cellStyle.FontBold && cellStyle.ID_Image == null)
                {
                    Font defaultFont = e.Appearance.Font;
                    // FontStyle.Regular is 0, so OR-ing it in leaves the style unchanged when
                    // underline is off.
                    Font font = new Font(cellStyle.FontName, cellStyle.FontSize,
                        defaultFont.Style | FontStyle.Bold | (cellStyle.FontUnderLine ? FontStyle.Underline : FontStyle.Regular), defaultFont.Unit, cellStyle.FontGdiCharSet,
                        defaultFont.GdiVerticalFont);

                    e.Appearance.DrawString(e.Cache, cellStyle.DisplayText == null ? e.CellText :
                            cellStyle.DisplayText, bounds, font, cellStyle.ForeBrush,
                        e.Appearance.GetStringFormat());

                    e.Handled = true;
                }

                // Underline-only text starts 20 pixels right of the fill bounds' left edge and
                // keeps e.Bounds' width.
                if (cellStyle.FontUnderLine && !cellStyle.FontBold && cellStyle.ID_Image == null)
                {
                    Rectangle newBounds = e.Bounds;
                    newBounds.X = bounds.X + 20;


                    Font defaultFont = e.Appearance.Font;
                    Font font = new Font(cellStyle.FontName, cellStyle.FontSize,
                            defaultFont.Style | FontStyle.Underline, defaultFont.Unit,
                            cellStyle.FontGdiCharSet, defaultFont.GdiVerticalFont);

                    e.Appearance.DrawString(e.Cache, cellStyle.DisplayText == null ? e.CellText :
                            cellStyle.DisplayText, newBounds, font, cellStyle.ForeBrush,
                        e.Appearance.GetStringFormat());

                    e.Handled = true;
                }

                // bounds is passed by ref, so the text that follows uses whatever rectangle
                // DrawPicture leaves in it.
                if (cellStyle.ID_Image != null)
                {
                    customDrawer.DrawPicture(e.Graphics, ref bounds, cellStyle.ID_Image, Hot, cellStyle.PicHCenter);
                    if (e.CellText != null || cellStyle.DisplayText != null)
                    {
                        Font defaultFont = e.Appearance.Font;
                        Font font;
                        if (cellStyle.FontBold)
                        {
                            font = new Font(cellStyle.FontName, cellStyle.FontSize,
                                defaultFont.Style | FontStyle.Bold, defaultFont.Unit, cellStyle.FontGdiCharSet,
                                defaultFont.GdiVerticalFont);
                        }
                        else
                        {
                            font = BuildFont(cellStyle, defaultFont);
                        }

                        e.Appearance.DrawString(e.Cache, cellStyle.DisplayText == null ? e.CellText :
                                cellStyle.DisplayText, bounds, font, cellStyle.ForeBrush,
                            e.Appearance.GetStringFormat());

                        if (cellStyle.FontUnderLine)
                        {
                            font = new Font(cellStyle.FontName, cellStyle.FontSize,
                                defaultFont.Style | FontStyle.Underline, defaultFont.Unit,
                                cellStyle.FontGdiCharSet, defaultFont.GdiVerticalFont);
                        }

                        // This second DrawString paints the same text over the first, with an
                        // underline font when FontUnderLine is set.
                        e.Appearance.DrawString(e.Cache, cellStyle.DisplayText == null ? e.CellText :
                                cellStyle.DisplayText, bounds, font, cellStyle.ForeBrush,
                            e.Appearance.GetStringFormat());
                    }

                    // A focused cell gets a focus rectangle in its own colors. Other cells get a
                    // border in the back pen, which covers the grid line around the picture cell.
                    if (e.Focused)
                    {
                        DevExpress.Utils.Paint.XPaint.Graphics.DrawFocusRectangle(e.Graphics, e.Bounds,
                                cellStyle.ForeColor, cellStyle.BackColor);
                    }
                    else
                    {
                        DevExpress.Utils.Paint.XPaint.Graphics.DrawRectangle(e.Graphics, cellStyle.BackPen, e.Bounds);
                    }

                    // State images are drawn only inside this picture branch, so SetCellStateImage
                    // has a visible effect only on cells that also have ID_Image set. bounds.X is
                    // taken from the control's own Bounds.X before drawing.
                    if (cellStyle.ID_ImageState != null)
                    {
                        bounds.X = Bounds.X;
                        Rectangle rect = e.Bounds;
                        Rect rect1 = new Rect() { X = 0, Y = 0, Width = 0, Height = 0 };
                        customDrawer.DrawStateImage(e.Graphics, ref bounds, cellStyle.ID_ImageState, Hot, ref rect1);
                        int row = GetRowByPoint(rect.X, rect.Y);
                        // Stores the state image rectangle by node id, leaving the node Tag to the
                        // host; GetPictureBounds reads it back from there.
                        if (row != InvalidNodeId)
                            m_pictureBounds[row] = rect1;
                    }
                    e.Handled = true;
                }

                // A drop-down look applies only when no earlier branch painted the cell.
                if (!e.Handled && cellStyle.RenderAsDropDownButton)
                {
                    RenderDropDownButton(e);
                    e.Handled = true;
                }

                // The forced branch draws the cell text with the resolved font and brush, ignoring
                // DisplayText.
                if (!e.Handled && bAlwaysCustomDrawNodeCell)
                {
                    Font defaultFont = e.Appearance.Font;
                    Font font = BuildFont(cellStyle, defaultFont);

                    e.Appearance.DrawString(e.Cache, e.CellText, e.Bounds, font, cellStyle.ForeBrush,
                        e.Appearance.GetStringFormat());
                    e.Handled = true;
                }
            }
        }

        private void TreeControlDotNET_CustomDrawNodeButton(object sender, CustomDrawNodeButtonEventArgs e)
        {
        }

        /// <summary>
        /// Only columns with a header style are drawn here; the rest keep DevExpress painting.
        /// Pressed counts as Hot, so a pressed header uses the appearance colors and then any
        /// selected colors. The background comes from the button painter, or under the WindowsXP
        /// style from the skin painter's embedded look-and-feel.
        /// </summary>
        private void TreeControlDotNET_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            CellStyle? cellStyle = GetColumnHeaderStyle(e.Column as CustomTreeListColumn);
            if (cellStyle != null)
            {
                bool HotTrack = e.Pressed;
                cellStyle = GetCustomStyle(cellStyle, e.Appearance, HotTrack);

                DevExpress.Utils.Drawing.HeaderObjectInfoArgs oi = e.ObjectArgs as DevExpress.Utils.Drawing.HeaderObjectInfoArgs;
                DevExpress.Utils.Drawing.HeaderObjectPainter painter = e.Painter as DevExpress.Utils.Drawing.HeaderObjectPainter;

                oi.Appearance.BackColor = cellStyle.BackColor;

                if (LookAndFeel.ActiveStyle != DevExpress.LookAndFeel.ActiveLookAndFeelStyle.WindowsXP)
                {
                    painter.ButtonPainter.DrawObject(oi);
                }
                else
                {
                    var shp = painter as DevExpress.Utils.Drawing.SkinHeaderObjectPainter;
                    if (shp != null)
                    {
                        var embeddedLookAndFeel = shp.Provider as DevExpress.LookAndFeel.Helpers.EmbeddedLookAndFeel;
                        if (embeddedLookAndFeel != null)
                        {
                            embeddedLookAndFeel.Painter.Button.DrawObject(oi);
                        }
                    }
                }

                Rectangle Draw = painter.GetObjectClientRectangle(oi);

                int Left = Draw.X;
                int Top = Draw.Y;

                // cellDelta is the shift from the header's top-left corner to its client
                // rectangle. Inner elements and the caption rectangle are both moved by it.
                Point cellDelta = new Point(Left - oi.TopLeft.X, Top - oi.TopLeft.Y);

                if (!bStylesColumnMenu && !bCustomEqnStyleColMenu)
                {
                    oi.InnerElements.DrawObjects(oi, oi.Cache, cellDelta);
                }

                Draw = oi.CaptionRect;
                Draw.Offset(cellDelta);

                customDrawer.DrawPicture(e.Graphics, ref Draw, cellStyle.ID_Image, (bool)e.Pressed, false);

                // The text falls back to the column caption when no DisplayText is set. Only
                // Center and Far alignment change the string format.
                if (cellStyle.DisplayText != null || (e.Column != null && e.Caption != null))
                {
                    StringFormat stringFormat = new StringFormat(oi.Appearance.GetStringFormat());
                    if (cellStyle.Horz_Alignment == HorzAlignment.Center)
                    {
                        stringFormat.Alignment = StringAlignment.Center;
                    }
                    else if (cellStyle.Horz_Alignment == HorzAlignment.Far)
                    {
                        stringFormat.Alignment = StringAlignment.Far;
                    }

                    Font defaultFont = e.Appearance.Font;

                    Font font = BuildFont(cellStyle, defaultFont);

                    oi.Appearance.DrawString(e.Cache,
                        cellStyle.DisplayText == null ? e.Column.Caption : cellStyle.DisplayText,
                        Draw, font, cellStyle.ForeBrush, stringFormat);
                }

                e.Handled = true;
            }
        }

        private void TreeControlDotNET_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {

        }

        /// <summary>
        /// Draws only when CustomDrawer.NeedCustomDraw accepts the row style. In that case the area
        /// is filled with the appearance back color and the row's picture is drawn over it.
        /// </summary>
        private void TreeControlDotNET_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            CellStyle cellStyle = GetRowStyle(e.Node.Id);
            if (customDrawer.NeedCustomDraw(cellStyle))
            {
                Rectangle bounds = e.Bounds;
                e.Graphics.FillRectangle(new SolidBrush(e.Appearance.BackColor), bounds);

                customDrawer.DrawPicture(e.Graphics, ref bounds, (int)cellStyle.ID_Image, false, false);
                e.Handled = true;
            }
        }

        private void TreeControlDotNET_CalcNodeHeight(object sender, CalcNodeHeightEventArgs e)
        {
        }

        /// <summary>
        /// Always cancels the built-in editor after notifying the host, so in-place editing never
        /// opens and the host acts on the ShowingEditor message instead. A focused node and column
        /// are needed before the try block.
        /// </summary>
        private void TreeControlDotNET_ShowingEditor(object sender, CancelEventArgs e)
        {

            int row = FocusedNode.Id;
            int column = Columns.IndexOf(FocusedColumn);
            try
            {
                RaiseEventMessage(CustomEventType.ShowingEditor, new CellPosition(row, column));
            }
            catch
            {
            }

            e.Cancel = true;
        }

        /// <summary>
        /// Reports the node id and absolute column of the changed cell. The new value is read back
        /// through GetCellValue.
        /// </summary>
        private void TreeControlDotNET_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            int row = e.Node.Id;
            int column = Columns.IndexOf(e.Column);
            try
            {
                RaiseEventMessage(CustomEventType.CellValueChanged, new CellPosition(row, column));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renames, removes and adds items by position in the DevExpress default menu, so every
        /// index below depends on that layout and on earlier removals. All of this runs only when
        /// client localization is enabled.
        /// </summary>
        private void TreeControlDotNET_ShowTreeListMenu(object sender, PopupMenuShowingEventArgs e)
        {
            if (!bSupportLocalizeFromClient)
            {
                return;
            }

            TreeListHitInfo hitInfo = CalcHitInfo(e.Point);

            System.Resources.ResourceManager manager =
                new System.Resources.ResourceManager("CustomTreeListLib.TreeControlDotNET",
                    System.Reflection.Assembly.GetExecutingAssembly());

            // The string at index 5 supplies the caption of the clear-sorting item appended in the
            // plain and column-panel menus.
            string menuText = LoadStringFromResource(5);

            if (hitInfo.HitInfoType == HitInfoType.Column)
            {

                // Captions 0 to 4 are applied only when at least five items exist; the later code
                // still addresses items by position either way.
                if (e.Menu.Items.Count > 4)
                {
                    e.Menu.Items[0].Caption = LoadStringFromResource(0);
                    e.Menu.Items[1].Caption = LoadStringFromResource(1);
                    e.Menu.Items[2].Caption = LoadStringFromResource(2);
                    e.Menu.Items[3].Caption = LoadStringFromResource(3);
                    e.Menu.Items[4].Caption = LoadStringFromResource(4);
                }

                e.Menu.Items[2].Enabled = bEnableColumnCustomizationMenu;
                if (bStylesColumnMenu)
                {
                    int column = -1;

                    if (hitInfo.Column != null)
                    {
                        column = Columns.IndexOf(hitInfo.Column);
                    }
                    e.Menu.Items.BeginUpdate();

                    // Removing 2, then 1, then 0 deletes the first three items without shifting
                    // the indexes still waiting to be removed.
                    e.Menu.Items.RemoveAt(2);
                    e.Menu.Items.RemoveAt(1);
                    e.Menu.Items.RemoveAt(0);
                    e.Menu.Items[0].BeginGroup = false;
                    e.Menu.Items[1].BeginGroup = false;

                    // Column 0 gets the paste-table and copy-table items. Other columns get
                    // insert, then delete only when there are more than two columns, then paste
                    // data, paste table and copy. The BeginGroup indexes follow from two items
                    // remaining after the removals.
                    if (column == 0)
                    {
                        var menuTextFormat = LoadStringFromResource(7);
                        var menuTextCopy = LoadStringFromResource(6);

                        e.Menu.Items.Add(new DXMenuItem(menuTextFormat,
                            new EventHandler(MenuItemPasteTable)));
                        e.Menu.Items[2].BeginGroup = true;
                        e.Menu.Items.Add(new DXMenuItem(menuTextCopy,
                            new EventHandler(MenuItemCopyTable)));

                        e.Menu.Items.EndUpdate();
                        // Focusing the clicked column lets the menu click handlers read it back
                        // through GetFocusedCol.
                        SetFocusedCol(column);
                    }
                    else if (column > 0)
                    {
                        var menuTextColAdd = LoadStringFromResource(8);
                        var menuTextColDel = LoadStringFromResource(9);
                        var menuTextPaste = LoadStringFromResource(10);
                        var menuTextFormat = LoadStringFromResource(7);
                        var menuTextCopy = LoadStringFromResource(6);

                        e.Menu.Items.Add(new DXMenuItem(menuTextColAdd,
                            new EventHandler(MenuItemInsertColumn_Click)));
                        e.Menu.Items[2].BeginGroup = true;

                        if (Columns.Count > 2)
                        {
                            e.Menu.Items.Add(new DXMenuItem(menuTextColDel,
                                new EventHandler(MenuItemDeleteColumn_Click)));
                            e.Menu.Items.Add(new DXMenuItem(menuTextPaste,
                                new EventHandler(MenuItemPasteData)));
                            e.Menu.Items[4].BeginGroup = true;
                        }
                        else
                        {
                            e.Menu.Items.Add(new DXMenuItem(menuTextPaste,
                                new EventHandler(MenuItemPasteData)));
                            e.Menu.Items[3].BeginGroup = true;
                        }

                        e.Menu.Items.Add(new DXMenuItem(menuTextFormat,
                            new EventHandler(MenuItemPasteTable)));
                        e.Menu.Items.Add(new DXMenuItem(menuTextCopy,
                            new EventHandler(MenuItemCopyTable)));

                        e.Menu.Items.EndUpdate();
                        SetFocusedCol(column);
                    }
                    else
                    {
                        // A click outside any column only closes the update batch, leaving the two
                        // remaining items.
                        e.Menu.Items.EndUpdate();
                    }
                }
                else if (bCustomEqnStyleColMenu)
                {
                    // remove all menu item if equation style column menu is required
                    e.Menu.Items.BeginUpdate();

                    // Removing from index 3 down to 0 drops the first four items, and the item now
                    // first loses its group separator.
                    e.Menu.Items.RemoveAt(3);
                    e.Menu.Items.RemoveAt(2);
                    e.Menu.Items.RemoveAt(1);
                    e.Menu.Items.RemoveAt(0);
                    e.Menu.Items[0].BeginGroup = false;

                    e.Menu.Items.EndUpdate();
                }
                else
                {
                    if (bShowSortMenuItems)
                    {
                        e.Menu.Items[0].Enabled = bEnableSortAsendingMenu;
                        e.Menu.Items[1].Enabled = bEnableSortDesendingMenu;

                        // Without customization, item 2 is removed before the clear-sorting item
                        // is appended at the end.
                        if (!bEnableColumnCustomizationMenu)
                        {
                            e.Menu.Items.BeginUpdate();
                            e.Menu.Items.RemoveAt(2);
                            e.Menu.Items.EndUpdate();
                        }

                        e.Menu.Items.Add(new DXMenuItem(menuText,
                            new EventHandler(MenuItemClearSorting_Click)));
                    }
                    else
                    {
                        // Drops the two sort items; the item now first loses its group separator.
                        e.Menu.Items.BeginUpdate();
                        e.Menu.Items.RemoveAt(1);
                        e.Menu.Items.RemoveAt(0);
                        e.Menu.Items[0].BeginGroup = false;
                        e.Menu.Items.EndUpdate();
                    }

                }

            }
            else if (hitInfo.HitInfoType == HitInfoType.ColumnPanel)
            {
                // A click on the empty column panel: with five or more items, captions 0 to 4 are
                // applied; otherwise the first two items get captions 2 and 4. The first item is
                // always disabled, and clear sorting is appended.
                if (e.Menu.Items.Count > 4)
                {
                    e.Menu.Items[0].Caption = LoadStringFromResource(0);
                    e.Menu.Items[1].Caption = LoadStringFromResource(1);
                    e.Menu.Items[2].Caption = LoadStringFromResource(2);
                    e.Menu.Items[3].Caption = LoadStringFromResource(3);
                    e.Menu.Items[4].Caption = LoadStringFromResource(4);
                }
                else
                {
                    e.Menu.Items[0].Caption = LoadStringFromResource(2);
                    e.Menu.Items[1].Caption = LoadStringFromResource(4);
                }

                e.Menu.Items[0].Enabled = false;
                e.Menu.Items.Add(new DXMenuItem(menuText,
                    new EventHandler(MenuItemClearSorting_Click)));
            }
        }

        /// <summary>
        /// LayoutChanged makes the cleared sort take effect in the view.
        /// </summary>
        private void MenuItemClearSorting_Click(object sender, EventArgs e)
        {
            ClearSorting();
            LayoutChanged();
        }

        /// <summary>
        /// The row is always 0 in these menu messages; only the focused column, set when the menu
        /// opened, carries information.
        /// </summary>
        private void MenuItemPasteData(object sender, EventArgs e)
        {
            try
            {
                int column = GetFocusedCol();
                RaiseEventMessage(CustomEventType.PasteData, new CellPosition(0, column));
            }
            catch
            {
            }
        }

        private void MenuItemPasteTable(object sender, EventArgs e)
        {
            try
            {
                int column = GetFocusedCol();
                RaiseEventMessage(CustomEventType.PasteTable, new CellPosition(0, column));
            }
            catch
            {
            }
        }

        private void MenuItemCopyTable(object sender, EventArgs e)
        {
            try
            {
                int column = GetFocusedCol();
                RaiseEventMessage(CustomEventType.CopyTable, new CellPosition(0, column));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Column 0 and single-column trees are refused here. Delete additionally needs more than
        /// two columns, matching the menu, which only offers it then. LayoutChanged runs in every
        /// case.
        /// </summary>
        private void MenuItemInsertColumn_Click(object sender, EventArgs e)
        {
            int column = GetFocusedCol();
            if (Columns.Count > 1 && column != 0)
            {
                try
                {
                    RaiseEventMessage(CustomEventType.InsertColumn, new CellPosition(0, column));
                }
                catch
                {
                }
            }
            LayoutChanged();
        }

        private void MenuItemDeleteColumn_Click(object sender, EventArgs e)
        {
            int column = GetFocusedCol();
            if (Columns.Count > 2 && column != 0)
            {
                try
                {
                    RaiseEventMessage(CustomEventType.DeleteColumn, new CellPosition(0, column));
                }
                catch
                {
                }
            }
            LayoutChanged();
        }

        /// <summary>
        /// When the drag data holds no CustomTreeListNode, reading node.Id throws inside the try,
        /// so nothing is sent and e.Effect keeps its value. Otherwise the effect is converted to
        /// the host enum, sent, and converted back.
        /// </summary>
        private void TreeControlDotNET_DragOver(object sender, DragEventArgs e)
        {
            CustomTreeListNode? node = e.Data.GetData(typeof(CustomTreeListNode)) as CustomTreeListNode;
            try
            {
                int customDragEffects = (int)EnumTypeConverter.GetCustomDragDropEffects(e.Effect);
                RaiseEventMessage(CustomEventType.DragOver, new MouseDragData(node.Id, e.X, e.Y, (int)e.KeyState, customDragEffects));
                e.Effect = EnumTypeConverter.GetDragDropEffects((CustomDragDropEffects)customDragEffects);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same conversion as DragOver. The drop itself is left to the host; nothing here moves
        /// nodes.
        /// </summary>
        private void TreeControlDotNET_DragDrop(object sender, DragEventArgs e)
        {
            CustomTreeListNode? node = e.Data.GetData(typeof(CustomTreeListNode)) as CustomTreeListNode;
            try
            {
                int customDragEffects = (int)EnumTypeConverter.GetCustomDragDropEffects(e.Effect);
                RaiseEventMessage(CustomEventType.DragDrop, new MouseDragData(node.Id, e.X, e.Y, (int)e.KeyState, customDragEffects));
                e.Effect = EnumTypeConverter.GetDragDropEffects((CustomDragDropEffects)customDragEffects);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the customization form when the window handle goes away.
        /// </summary>
        private void TreeControlDotNET_HandleDestroyed(object? sender, EventArgs e)
        {
            DestroyCustomization();
        }

        private void TreeControlDotNET_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Suppresses tool tips for cells of this tree only; other tool tips still show.
        /// </summary>
        private void ToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (e.SelectedControl is TreeControlDotNET && e.SelectedObject is TreeListCellToolTipInfo)
            {
                e.Show = false;
            }
        }

        /// <summary>
        /// This and the next handler report scroll changes as drag messages with no data, whatever
        /// caused the change.
        /// </summary>
        private void TreeControlDotNET_TopVisibleNodeIndexChanged(object? sender, EventArgs e)
        {
            try
            {
                RaiseEventMessage(CustomEventType.VScrollbarDrag, EventArgs.Empty);
            }
            catch
            {
            }
        }

        private void TreeControlDotNET_LeftCoordChanged(object? sender, EventArgs e)
        {
            try
            {
                RaiseEventMessage(CustomEventType.HScrollbarDrag, EventArgs.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tests the current mouse position, not how the expansion was triggered. The host is
        /// notified only when expansion will go ahead.
        /// </summary>
        private void TreeControlDotNET_BeforeExpand(object? sender, BeforeExpandEventArgs e)
        {
            TreeListHitInfo hitInfo = CalcHitInfo(new Point(GetMousePointX(), GetMousePointY()));

            if (!m_bAutoExpand && hitInfo.HitInfoType == HitInfoType.Cell)
            {
                e.CanExpand = false;
            }
            if (e.CanExpand)
            {
                try
                {
                    RaiseEventMessage(CustomEventType.BeforeExpand, new ExpandCollapseData(e.Node.Id));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The host decides through FilterNodeData.Handled. If raising throws, e.Handled keeps its
        /// incoming value.
        /// </summary>
        private void TreeControlDotNET_FilterNode(object sender, FilterNodeEventArgs e)
        {
            try
            {
                var filterNodeData = new FilterNodeData(e.Node.Id);
                RaiseEventMessage(CustomEventType.FilterNode, filterNodeData);
                e.Handled = filterNodeData.Handled;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the same mouse-over-cell rule as BeforeExpand but sends no message to the host.
        /// </summary>
        private void TreeControlDotNET_BeforeCollapse(object? sender, BeforeCollapseEventArgs e)
        {
            TreeListHitInfo hitInfo = CalcHitInfo(new Point(GetMousePointX(), GetMousePointY()));

            if (!m_bAutoExpand && hitInfo.HitInfoType == HitInfoType.Cell)
            {
                e.CanCollapse = false;
            }
        }

        public void SetFontUnderLine(int row, int col, bool underline)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetFontUnderLine(underline);
            }
        }

        /// <summary>
        /// Takes effect only on cells that also have ID_Image set, because the state image is drawn
        /// inside the picture branch of CustomDrawNodeCell.
        /// </summary>
        public void SetCellStateImage(int row, int col, int ID_ImageState)
        {
            CellStyle? cellStyle = GetCellStyle(row, col);
            if (cellStyle != null)
            {
                cellStyle.SetStateImage(ID_ImageState);
            }
        }

        /// <summary>
        /// One-way switch with no way to turn it off again.
        /// </summary>
        public void SetAlwaysCustomDrawNodeCell()
        {
            bAlwaysCustomDrawNodeCell = true;
        }

        void ITreeControlDotNET.ClearNodes()
        {
            ClearNodes();
        }

        void ITreeControlDotNET.FullExpand()
        {
            FullExpand();
        }

        /// <summary>
        /// Nested subclass used only to read the minimum customization form size through a static
        /// property; its private constructor keeps it from being instantiated.
        /// </summary>
        class TreeListCustomizationFormAccess : TreeListCustomizationForm
        {
            public static Size MinSize => DevExpress.XtraEditors.Customization.CustomizationFormBase.MinFormSize;
            TreeListCustomizationFormAccess() : base(null, null)
            {
            }
        }

        /// <summary>
        /// Nesting depth of PushDisableRedraw. ReDraw_ resets it and PopDisableRedraw decrements
        /// it, and redraw resumes when it reaches 0.
        /// </summary>
        int m_redrawCount;
    }
}
