// Stand-in for the tree-list/editor control suite: the tree list, a grid of nodes (rows) and columns
// painted over a WinForms control, with focus, selection, sorting, in-place editing, column layouts
// and the events the callers hook.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 18;
        private const int ImageSize = 16;
        private readonly Dictionary<int, TreeListNode> m_nodesById = new Dictionary<int, TreeListNode>();
        private readonly List<TreeListNode> m_visibleNodes = new List<TreeListNode>();
        private readonly List<TreeListColumn> m_sortColumns = new List<TreeListColumn>();
        private bool m_visibleNodesValid;
        private int m_nextNodeId;
        private int m_lockUpdate;
        private int m_lockSort;
        private int m_rowHeight = -1;
        private int m_columnPanelRowHeight = -1;
        private int m_topVisibleNodeIndex;
        private int m_leftCoord;
        private TreeListNode m_focusedNode;
        private TreeListColumn m_focusedColumn;
        private TreeListNode m_editNode;
        private TreeListColumn m_editColumn;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Nodes = new TreeListNodes(this, null);
            Columns = CreateColumns();
            Selection = new TreeListMultiSelection(this);
            NodesIterator = new TreeListNodesIterator(this);
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsView = new TreeListOptionsView();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsMenu = new TreeListOptionsMenu();
            Appearance = new TreeListAppearanceCollection();
            LookAndFeel = new UserLookAndFeel(this);
            RepositoryItems = new RepositoryItemCollection();
            ViewInfo = new TreeListViewInfo(this);
            KeyFieldName = "ID";
            BestFitVisibleOnly = false;
            CustomizationRowCount = 8;
        }

        #region events
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
        public event CustomDrawNodeButtonEventHandler CustomDrawNodeButton;
        public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event TreeListMenuItemClickEventHandler TreeListMenuItemClick;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CalcNodeHeightEventHandler CalcNodeHeight;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event NodeChangedEventHandler NodeChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event ColumnChangedEventHandler ColumnChanged;
        public event ColumnWidthChangedEventHandler ColumnWidthChanged;
        public event DragObjectOverEventHandler DragObjectOver;
        public event BeforeExpandEventHandler BeforeExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event CellValueChangedEventHandler CellValueChanged;
        public event FilterNodeEventHandler FilterNode;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event EventHandler LayoutUpdated;
        public event EventHandler TopVisibleNodeIndexChanged;
        public event EventHandler LeftCoordChanged;
        #endregion

        #region properties
        public TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListMultiSelection Selection { get; private set; }
        public TreeListNodesIterator NodesIterator { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListOptionsSelection OptionsSelection { get; private set; }
        public TreeListOptionsMenu OptionsMenu { get; private set; }
        public TreeListAppearanceCollection Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public TreeListViewInfo ViewInfo { get; private set; }
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool BestFitVisibleOnly { get; set; }
        public string KeyFieldName { get; set; }
        public TreeListState State { get; private set; }
        public BaseEdit ActiveEditor { get; private set; }
        public Form CustomizationForm { get; private set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public int CustomizationRowCount { get; set; }

        public List<TreeListColumn> VisibleColumns
        {
            get { return Columns.Cast<TreeListColumn>().Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        public int RowHeight
        {
            get { return m_rowHeight > 0 ? m_rowHeight : Font.Height + 4; }
            set { m_rowHeight = value; Invalidate(); }
        }

        public int ColumnPanelRowHeight
        {
            get { return m_columnPanelRowHeight; }
            set { m_columnPanelRowHeight = value; Invalidate(); }
        }

        internal int HeaderHeight
        {
            get { return !OptionsView.ShowColumns ? 0 : m_columnPanelRowHeight > 0 ? m_columnPanelRowHeight : RowHeight + 4; }
        }

        internal int IndicatorWidth { get { return OptionsView.ShowIndicator ? 12 : 0; } }

        public int VisibleNodesCount { get { return VisibleNodeList.Count; } }

        public int AllNodesCount { get { return m_nodesById.Count; } }

        public int TopVisibleNodeIndex
        {
            get { return m_topVisibleNodeIndex; }
            set
            {
                int top = Math.Max(0, Math.Min(value, VisibleNodesCount - 1));
                if (top == m_topVisibleNodeIndex)
                    return;
                m_topVisibleNodeIndex = top;
                Invalidate();
                if (TopVisibleNodeIndexChanged != null)
                    TopVisibleNodeIndexChanged(this, EventArgs.Empty);
            }
        }

        public int LeftCoord
        {
            get { return m_leftCoord; }
            set
            {
                int left = Math.Max(0, value);
                if (left == m_leftCoord)
                    return;
                m_leftCoord = left;
                Invalidate();
                if (LeftCoordChanged != null)
                    LeftCoordChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Moving the focus asks BeforeFocusNode, selects the node (unless multi-select) and raises FocusedNodeChanged.</summary>
        public TreeListNode FocusedNode
        {
            get { return m_focusedNode; }
            set
            {
                if (value == m_focusedNode)
                    return;
                if (BeforeFocusNode != null)
                {
                    BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs(value);
                    BeforeFocusNode(this, args);
                    if (!args.CanFocus)
                        return;
                }
                CloseEditor();
                m_focusedNode = value;
                if (!OptionsSelection.MultiSelect)
                    Selection.Set(value);
                MakeNodeVisible(value);
                Invalidate();
                if (FocusedNodeChanged != null)
                    FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(value));
            }
        }

        public TreeListNode FocusedRow { get { return m_focusedNode; } }

        public TreeListColumn FocusedColumn
        {
            get { return m_focusedColumn; }
            set
            {
                if (value == m_focusedColumn)
                    return;
                CloseEditor();
                m_focusedColumn = value;
                Invalidate();
                if (FocusedColumnChanged != null)
                    FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(value));
            }
        }

        public int SortedColumnCount { get { return m_sortColumns.Count; } }
        #endregion

        #region nodes
        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            return new TreeListNode(nodeID, owner);
        }

        protected virtual TreeListColumnCollection CreateColumns()
        {
            return new TreeListColumnCollection(this);
        }

        /// <summary>Adds a node under parentNode (null: a root); nodeData is its values, one per column.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNodes owner = parentNode == null ? Nodes : parentNode.Nodes;
            owner.TreeList = this;
            TreeListNode node = CreateNode(m_nextNodeId++, owner, null);
            node.Nodes.TreeList = this;
            owner.List.Add(node);
            m_nodesById[node.Id] = node;
            node.SetValuesSilently(nodeData as object[]);
            if (m_lockSort == 0)
                Sort(owner);
            NodesChanged();
            RaiseNodeChanged(node, NodeChangeTypeEnum.Add);
            if (OptionsBehavior.AutoFocusNewNode)
                FocusedNode = node;
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null || node.Owner == null)
                return;
            Forget(node);
            node.Owner.List.Remove(node);
            if (m_focusedNode != null && !m_nodesById.ContainsKey(m_focusedNode.Id))
                m_focusedNode = null;
            NodesChanged();
            RaiseNodeChanged(node, NodeChangeTypeEnum.Remove);
        }

        private void Forget(TreeListNode node)
        {
            m_nodesById.Remove(node.Id);
            Selection.Remove(node);
            foreach (TreeListNode child in node.Nodes)
                Forget(child);
        }

        public void ClearNodes()
        {
            CloseEditor();
            Nodes.List.Clear();
            m_nodesById.Clear();
            Selection.Clear();
            m_focusedNode = null;
            m_nextNodeId = 0;
            m_topVisibleNodeIndex = 0;
            NodesChanged();
        }

        public TreeListNode FindNodeByID(int nodeID)
        {
            TreeListNode node;
            return m_nodesById.TryGetValue(nodeID, out node) ? node : null;
        }

        /// <summary>The node whose KeyFieldName column holds keyID.</summary>
        public TreeListNode FindNodeByKeyID(object keyID)
        {
            TreeListColumn column = Columns[KeyFieldName];
            if (column == null)
                return null;
            return m_nodesById.Values.OrderBy(n => n.Id).FirstOrDefault(n => object.Equals(n.GetValue(column), keyID)
                || (n.GetValue(column) != null && keyID != null && n.GetValue(column).ToString() == keyID.ToString()));
        }

        /// <summary>Moves a node (with its children) under another node, or to the roots when destination is null.</summary>
        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode == destinationNode)
                return;
            for (TreeListNode parent = destinationNode; parent != null; parent = parent.ParentNode)
                if (parent == sourceNode)
                    return;
            sourceNode.Owner.List.Remove(sourceNode);
            TreeListNodes owner = destinationNode == null ? Nodes : destinationNode.Nodes;
            owner.TreeList = this;
            owner.List.Add(sourceNode);
            sourceNode.Owner = owner;
            NodesChanged();
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node == null)
                return;
            List<TreeListNode> list = node.Owner.List;
            list.Remove(node);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), node);
            NodesChanged();
        }

        public int GetNodeIndex(TreeListNode node)
        {
            return node == null ? -1 : node.Owner.IndexOf(node);
        }

        public void FullExpand()
        {
            BeginUpdate();
            foreach (TreeListNode node in Nodes.List.ToArray())
                node.ExpandAll();
            EndUpdate();
        }

        public void CollapseAll()
        {
            BeginUpdate();
            foreach (TreeListNode node in m_nodesById.Values.ToArray())
                node.Expanded = false;
            EndUpdate();
        }

        /// <summary>Asks FilterNode about every node; a handler sets the node's Visible and Handled.</summary>
        public void FilterNodes()
        {
            if (FilterNode == null)
                return;
            foreach (TreeListNode node in m_nodesById.Values.OrderBy(n => n.Id).ToArray())
                FilterNode(this, new FilterNodeEventArgs(node));
            NodesChanged();
        }

        /// <summary>Expands the node's parents and scrolls it into view.</summary>
        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null)
                return;
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                parent.Expanded = true;
            int index = GetVisibleIndexByNode(node);
            if (index < 0)
                return;
            int rows = Math.Max(ViewInfo.VisibleRowCount, 1);
            if (index < m_topVisibleNodeIndex)
                TopVisibleNodeIndex = index;
            else if (index >= m_topVisibleNodeIndex + rows)
                TopVisibleNodeIndex = index - rows + 1;
        }

        private List<TreeListNode> VisibleNodeList
        {
            get
            {
                if (!m_visibleNodesValid)
                {
                    m_visibleNodes.Clear();
                    AddVisible(Nodes);
                    m_visibleNodesValid = true;
                }
                return m_visibleNodes;
            }
        }

        private void AddVisible(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!node.Visible)
                    continue;
                m_visibleNodes.Add(node);
                if (node.Expanded)
                    AddVisible(node.Nodes);
            }
        }

        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            List<TreeListNode> list = VisibleNodeList;
            return visibleIndex >= 0 && visibleIndex < list.Count ? list[visibleIndex] : null;
        }

        /// <summary>-1 for a node that is hidden or under a collapsed parent.</summary>
        public int GetVisibleIndexByNode(TreeListNode node)
        {
            return node == null ? -1 : VisibleNodeList.IndexOf(node);
        }

        internal IEnumerable<object> AllValues(TreeListColumn column)
        {
            return m_nodesById.Values.Select(n => n.GetValue(column));
        }

        internal void NodesChanged()
        {
            m_visibleNodesValid = false;
            if (m_lockUpdate == 0)
                Invalidate();
        }

        internal void RaiseNodeChanged(TreeListNode node, NodeChangeTypeEnum changeType)
        {
            if (m_lockUpdate == 0)
                Invalidate();
            if (NodeChanged != null)
                NodeChanged(this, new NodeChangedEventArgs(node, changeType));
        }

        internal bool RaiseBeforeExpandCollapse(TreeListNode node, bool expand)
        {
            if (expand && BeforeExpand != null)
            {
                BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
                BeforeExpand(this, args);
                return args.CanExpand;
            }
            if (!expand && BeforeCollapse != null)
            {
                BeforeCollapseEventArgs args = new BeforeCollapseEventArgs(node);
                BeforeCollapse(this, args);
                return args.CanCollapse;
            }
            return true;
        }

        internal void RaiseAfterExpandCollapse(TreeListNode node, bool expand)
        {
            NodeEventHandler handler = expand ? AfterExpand : AfterCollapse;
            if (handler != null)
                handler(this, new NodeEventArgs(node));
        }

        #endregion

        #region columns and sorting
        public TreeListColumn GetColumnByVisibleIndex(int visibleIndex)
        {
            return Columns.Cast<TreeListColumn>().FirstOrDefault(c => c.VisibleIndex == visibleIndex && visibleIndex >= 0);
        }

        internal void ColumnsChanged()
        {
            Columns.Renumber();
            m_sortColumns.RemoveAll(c => c.TreeList != this || Columns.IndexOf(c) < 0);
            if (m_focusedColumn != null && Columns.IndexOf(m_focusedColumn) < 0)
                m_focusedColumn = null;
            Invalidate();
        }

        /// <summary>Places the column at that position among the shown ones, the others moving up; -1 hides it.</summary>
        internal void SetColumnVisibleIndex(TreeListColumn column, int visibleIndex)
        {
            List<TreeListColumn> shown = VisibleColumns;
            shown.Remove(column);
            if (visibleIndex >= 0)
                shown.Insert(Math.Min(visibleIndex, shown.Count), column);
            else
                column.SetVisibleIndexSilently(-1);
            for (int i = 0; i < shown.Count; i++)
                shown[i].SetVisibleIndexSilently(i);
            Invalidate();
            if (ColumnChanged != null)
                ColumnChanged(this, new ColumnChangedEventArgs(column));
        }

        internal void RaiseColumnWidthChanged(TreeListColumn column)
        {
            Invalidate();
            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, new ColumnChangedEventArgs(column));
        }

        internal void SetColumnSort(TreeListColumn column)
        {
            m_sortColumns.Remove(column);
            if (column.SortOrder != SortOrder.None)
                m_sortColumns.Add(column);
            for (int i = 0; i < Columns.Count; i++)
                Columns[i].SortIndex = m_sortColumns.IndexOf(Columns[i]);
            if (m_lockSort == 0)
                SortAll();
        }

        public TreeListColumn GetSortColumn(int index)
        {
            return index >= 0 && index < m_sortColumns.Count ? m_sortColumns[index] : null;
        }

        public void ClearSorting()
        {
            BeginSort();
            foreach (TreeListColumn column in m_sortColumns.ToArray())
                column.SortOrder = SortOrder.None;
            EndSort();
        }

        public void BeginSort() { m_lockSort++; }

        public void EndSort()
        {
            if (m_lockSort > 0 && --m_lockSort == 0)
                SortAll();
        }

        private void SortAll()
        {
            Sort(Nodes);
            foreach (TreeListNode node in m_nodesById.Values)
                Sort(node.Nodes);
            NodesChanged();
        }

        /// <summary>A stable sort by the sort columns in turn; CompareNodeValues may decide each comparison.</summary>
        private void Sort(TreeListNodes nodes)
        {
            if (m_sortColumns.Count == 0 || nodes.Count < 2)
                return;
            TreeListNode[] sorted = nodes.List.OrderBy(n => n, Comparer<TreeListNode>.Create(CompareNodes)).ToArray();
            nodes.List.Clear();
            nodes.List.AddRange(sorted);
        }

        private int CompareNodes(TreeListNode node1, TreeListNode node2)
        {
            foreach (TreeListColumn column in m_sortColumns)
            {
                int result = CompareValues(node1.GetValue(column), node2.GetValue(column));
                if (CompareNodeValues != null)
                {
                    CompareNodeValuesEventArgs args = new CompareNodeValuesEventArgs(node1, node2, column, column.SortOrder, result);
                    CompareNodeValues(this, args);
                    result = args.Result;
                }
                if (result != 0)
                    return column.SortOrder == SortOrder.Descending ? -result : result;
            }
            return 0;
        }

        private static int CompareValues(object value1, object value2)
        {
            if (value1 == null || value2 == null)
                return value1 == null ? (value2 == null ? 0 : -1) : 1;
            if (value1.GetType() == value2.GetType() && value1 is IComparable)
                return ((IComparable)value1).CompareTo(value2);
            return string.Compare(value1.ToString(), value2.ToString(), StringComparison.CurrentCulture);
        }
        #endregion

        #region update batching
        public void BeginUpdate() { m_lockUpdate++; }

        public void EndUpdate()
        {
            if (m_lockUpdate > 0 && --m_lockUpdate == 0)
                LayoutChanged();
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
            BeginSort();
        }

        public void EndUnboundLoad()
        {
            EndSort();
            EndUpdate();
        }

        public void LayoutChanged()
        {
            m_visibleNodesValid = false;
            Invalidate();
            if (LayoutUpdated != null)
                LayoutUpdated(this, EventArgs.Empty);
        }

        public void ForceInitialize() { LayoutChanged(); }
        public void InvalidateNodes() { Invalidate(); }
        public virtual void BeginInit() { BeginUpdate(); }
        public virtual void EndInit() { EndUpdate(); }
        #endregion

        #region best fit
        /// <summary>Sizes every shown column (or every column) to its widest text; fixed-width columns keep theirs.</summary>
        public virtual void BestFitColumns(bool applyAutoWidth)
        {
            foreach (TreeListColumn column in BestFitVisibleOnly ? VisibleColumns : Columns.Cast<TreeListColumn>().ToList())
                BestFitColumn(column);
        }

        internal void BestFitColumn(TreeListColumn column)
        {
            if (column.OptionsColumn.FixedWidth)
                return;
            int width = TextRenderer.MeasureText(column.GetCaption(), Appearance.HeaderPanel.Font).Width + 12;
            IEnumerable<TreeListNode> nodes = BestFitVisibleOnly ? VisibleNodeList : (IEnumerable<TreeListNode>)m_nodesById.Values;
            bool first = column.VisibleIndex == 0;
            foreach (TreeListNode node in nodes)
            {
                int text = TextRenderer.MeasureText(node.GetDisplayText(column), Appearance.Row.Font).Width + 8;
                width = Math.Max(width, first ? text + TreeWidth(node) : text);
            }
            column.Width = width;
        }
        #endregion

        #region layout
        public void SaveLayoutToXml(string xmlFile)
        {
            using (FileStream stream = File.Create(xmlFile))
                SaveLayoutToStream(stream);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            using (FileStream stream = File.OpenRead(xmlFile))
                RestoreLayoutFromStream(stream);
        }

        /// <summary>Writes every column's name, field, caption, tag, position, width and sort.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("TreeListLayout");
                foreach (TreeListColumn column in Columns)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("Name", column.Name);
                    writer.WriteAttributeString("FieldName", column.FieldName);
                    writer.WriteAttributeString("Caption", column.Caption);
                    if (column.Tag != null)
                        writer.WriteAttributeString("Tag", column.Tag.ToString());
                    writer.WriteAttributeString("VisibleIndex", column.VisibleIndex.ToString());
                    writer.WriteAttributeString("Width", column.Width.ToString());
                    writer.WriteAttributeString("SortOrder", column.SortOrder.ToString());
                    writer.WriteAttributeString("SortIndex", column.SortIndex.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Applies a saved layout; a column it names that the tree list lacks is added.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            List<KeyValuePair<TreeListColumn, XmlElement>> columns = new List<KeyValuePair<TreeListColumn, XmlElement>>();
            BeginUpdate();
            BeginSort();
            foreach (XmlElement element in document.SelectNodes("/TreeListLayout/Column"))
            {
                string name = element.GetAttribute("Name");
                TreeListColumn column = Columns.Cast<TreeListColumn>().FirstOrDefault(c => c.Name == name && name.Length > 0)
                    ?? Columns[element.GetAttribute("FieldName")];
                if (column == null)
                {
                    column = Columns.Add();
                    column.Name = name;
                    column.FieldName = element.GetAttribute("FieldName");
                }
                column.Caption = element.GetAttribute("Caption");
                if (element.HasAttribute("Tag"))
                    column.Tag = element.GetAttribute("Tag");
                column.Width = int.Parse(element.GetAttribute("Width"));
                column.VisibleIndex = -1;
                column.SortOrder = SortOrder.None;
                columns.Add(new KeyValuePair<TreeListColumn, XmlElement>(column, element));
            }
            foreach (var pair in columns.OrderBy(p => int.Parse(p.Value.GetAttribute("VisibleIndex"))))
                if (int.Parse(pair.Value.GetAttribute("VisibleIndex")) >= 0)
                    pair.Key.VisibleIndex = int.Parse(pair.Value.GetAttribute("VisibleIndex"));
            foreach (var pair in columns.OrderBy(p => int.Parse(p.Value.GetAttribute("SortIndex"))))
                pair.Key.SortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), pair.Value.GetAttribute("SortOrder"));
            EndSort();
            EndUpdate();
        }
        #endregion

        #region column chooser
        public void ColumnsCustomization() { ColumnsCustomization(DevExpress.XtraEditors.Customization.CustomizationFormBase.DefaultPoint); }

        /// <summary>Shows the column chooser: the hidden columns, one double-click away from being shown again.</summary>
        public virtual void ColumnsCustomization(Point location)
        {
            if (CustomizationForm != null)
                return;
            TreeListCustomizationForm form = new TreeListCustomizationForm(this, null);
            form.Text = TreeListLocalizer.Active.GetLocalizedString(TreeListStringId.ColumnCustomizationText);
            if (location != DevExpress.XtraEditors.Customization.CustomizationFormBase.DefaultPoint)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = location;
            }
            form.FormClosed += delegate { CustomizationFormBounds = form.Bounds; CustomizationForm = null; };
            CustomizationForm = form;
            form.Show(FindForm());
        }

        public void DestroyCustomization()
        {
            if (CustomizationForm != null)
                CustomizationForm.Close();
        }
        #endregion

        #region editing
        public void ShowEditor()
        {
            TreeListNode node = m_focusedNode;
            TreeListColumn column = m_focusedColumn;
            if (ActiveEditor != null || node == null || column == null || column.VisibleIndex < 0 || !OptionsBehavior.Editable
                || column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit)
                return;
            if (ShowingEditor != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                ShowingEditor(this, args);
                if (args.Cancel)
                    return;
            }
            RepositoryItem item = column.ColumnEdit ?? new RepositoryItemTextEdit();
            if (CustomNodeCellEdit != null)
            {
                GetCustomNodeCellEditEventArgs args = new GetCustomNodeCellEditEventArgs(node, column, item);
                CustomNodeCellEdit(this, args);
                item = args.RepositoryItem ?? item;
            }
            m_editNode = node;
            m_editColumn = column;
            MakeNodeVisible(node);
            BaseEdit editor = item.CreateEditor();
            editor.EditValue = node.GetValue(column);
            editor.IsModified = false;
            editor.Bounds = GetCellRectangle(node, column);
            editor.KeyDown += EditorKeyDown;
            editor.Leave += delegate { if (OptionsBehavior.CloseEditorOnLostFocus) CloseEditor(); };
            ActiveEditor = editor;
            State = TreeListState.Editing;
            Controls.Add(editor);
            editor.Focus();
            if (OptionsBehavior.AutoSelectAllInEditor)
                editor.SelectAll();
            if (ShownEditor != null)
                ShownEditor(this, EventArgs.Empty);
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                CloseEditor();
            else if (e.KeyCode == Keys.Escape)
                HideEditor();
            else
                return;
            e.Handled = true;
            Focus();
        }

        /// <summary>Stores the editor's value in the cell (raising CellValueChanged when it changed) and closes the editor.</summary>
        public virtual void CloseEditor()
        {
            PostEditor();
            HideEditor();
        }

        public void PostEditor()
        {
            BaseEdit editor = ActiveEditor;
            if (editor == null || m_editNode == null || !editor.IsModified)
                return;
            object value = editor.EditValue;
            m_editNode.SetValue(m_editColumn, value);
            editor.IsModified = false;
            if (CellValueChanged != null)
                CellValueChanged(this, new CellValueChangedEventArgs(m_editNode, m_editColumn, value));
        }

        public void HideEditor()
        {
            BaseEdit editor = ActiveEditor;
            if (editor == null)
                return;
            ActiveEditor = null;
            State = TreeListState.Regular;
            Controls.Remove(editor);
            editor.Dispose();
            m_editNode = null;
            m_editColumn = null;
            Invalidate();
            if (HiddenEditor != null)
                HiddenEditor(this, EventArgs.Empty);
        }
        #endregion

        #region geometry and hit testing
        private int TreeWidth(TreeListNode node)
        {
            int width = (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;
            if (StateImageList != null && node.StateImageIndex >= 0)
                width += ImageSize;
            if (SelectImageList != null && node.ImageIndex >= 0)
                width += ImageSize;
            return width;
        }

        private int ColumnLeft(TreeListColumn column)
        {
            int left = IndicatorWidth - m_leftCoord;
            foreach (TreeListColumn shown in VisibleColumns)
            {
                if (shown == column)
                    break;
                left += shown.Width;
            }
            return left;
        }

        internal Rectangle GetCellRectangle(TreeListNode node, TreeListColumn column)
        {
            int row = GetVisibleIndexByNode(node) - m_topVisibleNodeIndex;
            int left = ColumnLeft(column);
            int width = column.Width;
            if (column.VisibleIndex == 0)
            {
                left += TreeWidth(node);
                width -= TreeWidth(node);
            }
            return new Rectangle(left, HeaderHeight + row * RowHeight, Math.Max(width, 0), RowHeight);
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeListHitInfo hit = new TreeListHitInfo { HitInfoType = HitInfoType.None };
            if (!ClientRectangle.Contains(pt))
                return hit;
            TreeListColumn column = null;
            int left = IndicatorWidth - m_leftCoord;
            foreach (TreeListColumn shown in VisibleColumns)
            {
                if (pt.X >= left && pt.X < left + shown.Width && pt.X >= IndicatorWidth)
                {
                    column = shown;
                    break;
                }
                left += shown.Width;
            }
            hit.Column = column;
            if (pt.Y < HeaderHeight)
            {
                hit.HitInfoType = column == null ? HitInfoType.ColumnPanel
                    : pt.X >= left + column.Width - 3 ? HitInfoType.ColumnEdge : HitInfoType.Column;
                if (column != null)
                    hit.Bounds = new Rectangle(left, 0, column.Width, HeaderHeight);
                return hit;
            }
            hit.Node = GetNodeByVisibleIndex(m_topVisibleNodeIndex + (pt.Y - HeaderHeight) / RowHeight);
            if (hit.Node == null)
            {
                hit.Column = null;
                hit.HitInfoType = HitInfoType.Empty;
            }
            else if (pt.X < IndicatorWidth)
                hit.HitInfoType = HitInfoType.RowIndicator;
            else if (column == null)
                hit.HitInfoType = HitInfoType.Row;
            else if (column.VisibleIndex == 0 && pt.X < left + TreeWidth(hit.Node))
            {
                int x = pt.X - left - (hit.Node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;
                bool state = StateImageList != null && hit.Node.StateImageIndex >= 0;
                hit.HitInfoType = x < -Indent ? HitInfoType.Row
                    : x < 0 ? (hit.Node.HasChildren ? HitInfoType.Button : HitInfoType.Row)
                    : state && x < ImageSize ? HitInfoType.StateImage : HitInfoType.SelectImage;
            }
            else
                hit.HitInfoType = HitInfoType.Cell;
            if (hit.HitInfoType == HitInfoType.Cell)
                hit.Bounds = GetCellRectangle(hit.Node, column);
            return hit;
        }
        #endregion

        #region mouse, keys and menus
        protected override void OnMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDown(args);
            if (args.Handled)
                return;
            Focus();
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Button)
                hit.Node.Expanded = !hit.Node.Expanded;
            else if (hit.Node != null)
            {
                FocusedNode = hit.Node;
                if (hit.Column != null)
                    FocusedColumn = hit.Column;
                if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0 && hit.Node.Selected)
                    Selection.Remove(hit.Node);
                else if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0)
                    Selection.Add(hit.Node);
                else if (OptionsSelection.MultiSelect)
                    Selection.Set(hit.Node);
            }
            else if (hit.HitInfoType == HitInfoType.Column && e.Button == MouseButtons.Left && hit.Column.OptionsColumn.AllowSort)
            {
                SortOrder order = hit.Column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                BeginSort();
                if ((ModifierKeys & Keys.Shift) == 0)
                    foreach (TreeListColumn column in m_sortColumns.ToArray())
                        if (column != hit.Column)
                            column.SortOrder = SortOrder.None;
                hit.Column.SortOrder = order;
                EndSort();
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Cell)
                ShowEditor();
            else if (hit.Node != null && hit.Node.HasChildren && OptionsBehavior.AllowExpandOnDblClick)
                hit.Node.Expanded = !hit.Node.Expanded;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right && (hit.HitInfoType == HitInfoType.Column || hit.HitInfoType == HitInfoType.ColumnPanel)
                && OptionsMenu.EnableColumnMenu)
                ShowColumnMenu(hit, e.Location);
        }

        /// <summary>Shows tooltips: a cell whose text does not fit offers its text.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ToolTipController == null)
                return;
            ToolTipControlInfo info = null;
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Cell && OptionsBehavior.ShowToolTips)
            {
                string text = hit.Node.GetDisplayText(hit.Column);
                if (TextRenderer.MeasureText(text, Appearance.Row.Font).Width > hit.Bounds.Width)
                    info = new ToolTipControlInfo(new TreeListCellToolTipInfo(), text);
            }
            ToolTipController.ProcessMouseMove(this, e.Location, info);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopVisibleNodeIndex -= e.Delta / 40;
        }

        /// <summary>Builds the column menu, lets PopupMenuShowing change it, then shows it.</summary>
        private void ShowColumnMenu(TreeListHitInfo hit, Point location)
        {
            TreeListMenu menu = new TreeListMenu(TreeListMenuType.Column, hit.Column);
            TreeListStringId[] ids = { TreeListStringId.MenuColumnSortAscending, TreeListStringId.MenuColumnSortDescending,
                TreeListStringId.MenuColumnColumnCustomization, TreeListStringId.MenuColumnBestFit, TreeListStringId.MenuColumnBestFitAllColumns };
            foreach (TreeListStringId id in ids)
            {
                TreeListStringId itemId = id;
                DXMenuItem item = new DXMenuItem(TreeListLocalizer.Active.GetLocalizedString(id));
                item.Tag = id;
                item.BeginGroup = id == TreeListStringId.MenuColumnColumnCustomization;
                item.Enabled = hit.Column != null || id == TreeListStringId.MenuColumnColumnCustomization || id == TreeListStringId.MenuColumnBestFitAllColumns;
                item.Click += delegate { OnColumnMenuItem(menu, item, itemId); };
                menu.Items.Add(item);
            }
            if (PopupMenuShowing != null)
            {
                PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(menu, location);
                PopupMenuShowing(this, args);
                if (!args.Allow)
                    return;
            }
            menu.Show(this, location);
        }

        private void OnColumnMenuItem(TreeListMenu menu, DXMenuItem item, TreeListStringId id)
        {
            if (TreeListMenuItemClick != null)
                TreeListMenuItemClick(this, new TreeListMenuItemClickEventArgs(menu.MenuType, item));
            switch (id)
            {
                case TreeListStringId.MenuColumnSortAscending: menu.Column.SortOrder = SortOrder.Ascending; break;
                case TreeListStringId.MenuColumnSortDescending: menu.Column.SortOrder = SortOrder.Descending; break;
                case TreeListStringId.MenuColumnColumnCustomization: ColumnsCustomization(); break;
                case TreeListStringId.MenuColumnBestFit: menu.Column.BestFit(); break;
                case TreeListStringId.MenuColumnBestFitAllColumns: BestFitColumns(false); break;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            int row = GetVisibleIndexByNode(m_focusedNode);
            List<TreeListColumn> shown = VisibleColumns;
            int col = m_focusedColumn == null ? -1 : shown.IndexOf(m_focusedColumn);
            switch (e.KeyCode)
            {
                case Keys.Up: FocusedNode = GetNodeByVisibleIndex(Math.Max(row - 1, 0)); break;
                case Keys.Down: FocusedNode = GetNodeByVisibleIndex(Math.Min(row + 1, VisibleNodesCount - 1)); break;
                case Keys.Left: if (col > 0) FocusedColumn = shown[col - 1]; break;
                case Keys.Right: if (col + 1 < shown.Count) FocusedColumn = shown[col + 1]; break;
                case Keys.Add: if (m_focusedNode != null) m_focusedNode.Expanded = true; break;
                case Keys.Subtract: if (m_focusedNode != null) m_focusedNode.Expanded = false; break;
                case Keys.F2: ShowEditor(); break;
                default: return;
            }
            e.Handled = true;
        }
        #endregion

        #region painting
        protected override void OnPaint(PaintEventArgs e)
        {
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                e.Graphics.FillRectangle(cache.GetSolidBrush(BackColorOf(Appearance.Empty, SystemColors.Window)), ClientRectangle);
                List<TreeListColumn> shown = VisibleColumns;
                int rows = ViewInfo.VisibleRowCount + 1;
                for (int i = 0; i < rows; i++)
                {
                    TreeListNode node = GetNodeByVisibleIndex(m_topVisibleNodeIndex + i);
                    if (node != null)
                        PaintRow(cache, node, HeaderHeight + i * RowHeight, shown);
                }
                if (HeaderHeight > 0)
                    PaintHeaders(cache, shown);
            }
            base.OnPaint(e);
        }

        private static Color BackColorOf(AppearanceObject appearance, Color fallback)
        {
            return appearance.BackColor.IsEmpty ? fallback : appearance.BackColor;
        }

        private void PaintHeaders(GraphicsCache cache, List<TreeListColumn> shown)
        {
            int left = IndicatorWidth - m_leftCoord;
            foreach (TreeListColumn column in shown)
            {
                Rectangle bounds = new Rectangle(left, 0, column.Width, HeaderHeight);
                left += column.Width;
                AppearanceObject appearance = new AppearanceObject();
                appearance.AssignInternal(Appearance.HeaderPanel);
                CustomDrawColumnHeaderEventArgs args = new CustomDrawColumnHeaderEventArgs(cache, bounds, appearance, column, false);
                if (CustomDrawColumnHeader != null)
                    CustomDrawColumnHeader(this, args);
                if (args.Handled)
                    continue;
                ControlPaint.DrawButton(cache.Graphics, bounds, ButtonState.Normal);
                string caption = column.GetCaption() + (column.SortOrder == SortOrder.Ascending ? " \u25b2" : column.SortOrder == SortOrder.Descending ? " \u25bc" : "");
                appearance.DrawString(cache, caption, Rectangle.Inflate(bounds, -3, 0));
            }
        }

        private void PaintRow(GraphicsCache cache, TreeListNode node, int top, List<TreeListColumn> shown)
        {
            bool selected = Selection.Contains(node) || node == m_focusedNode;
            if (IndicatorWidth > 0)
            {
                Rectangle indicator = new Rectangle(0, top, IndicatorWidth, RowHeight);
                CustomDrawNodeIndicatorEventArgs args = new CustomDrawNodeIndicatorEventArgs(cache, indicator, Appearance.HeaderPanel);
                if (CustomDrawNodeIndicator != null)
                    CustomDrawNodeIndicator(this, args);
                if (!args.Handled)
                    ControlPaint.DrawButton(cache.Graphics, indicator, node == m_focusedNode ? ButtonState.Pushed : ButtonState.Normal);
            }
            foreach (TreeListColumn column in shown)
            {
                Rectangle cell = GetCellRectangle(node, column);
                cell.Y = top;
                if (column.VisibleIndex == 0)
                    PaintTree(cache, node, new Rectangle(ColumnLeft(column), top, cell.Left - ColumnLeft(column), RowHeight));
                AppearanceObject appearance = new AppearanceObject();
                appearance.AssignInternal(Appearance.Row);
                if (selected && (node != m_focusedNode || OptionsSelection.EnableAppearanceFocusedRow))
                    appearance.AssignInternal(Focused ? Appearance.SelectedRow : Appearance.HideSelectionRow);
                if (node == m_focusedNode && column == m_focusedColumn && OptionsSelection.EnableAppearanceFocusedCell)
                    appearance.AssignInternal(Appearance.FocusedCell);
                if (NodeCellStyle != null)
                    NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
                CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(cache, cell, appearance, node, column,
                    node == m_focusedNode && column == m_focusedColumn);
                if (CustomDrawNodeCell != null)
                    CustomDrawNodeCell(this, args);
                if (!args.Handled)
                {
                    if (!appearance.BackColor.IsEmpty)
                        cache.Graphics.FillRectangle(cache.GetSolidBrush(appearance.BackColor), cell);
                    appearance.DrawString(cache, args.CellText, Rectangle.Inflate(cell, -2, 0));
                }
                if (OptionsView.ShowVertLines)
                    cache.Graphics.DrawLine(Pens.LightGray, cell.Right - 1, top, cell.Right - 1, top + RowHeight - 1);
            }
            if (OptionsView.ShowHorzLines)
                cache.Graphics.DrawLine(Pens.LightGray, IndicatorWidth, top + RowHeight - 1, ClientSize.Width, top + RowHeight - 1);
        }

        private void PaintTree(GraphicsCache cache, TreeListNode node, Rectangle bounds)
        {
            int x = bounds.Left + (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;
            if (node.HasChildren && OptionsView.ShowButtons)
            {
                Rectangle button = new Rectangle(x - Indent + 4, bounds.Top + (bounds.Height - 9) / 2, 9, 9);
                CustomDrawNodeButtonEventArgs args = new CustomDrawNodeButtonEventArgs(cache, button, Appearance.Row);
                if (CustomDrawNodeButton != null)
                    CustomDrawNodeButton(this, args);
                if (!args.Handled)
                {
                    cache.Graphics.DrawRectangle(Pens.Gray, button);
                    cache.Graphics.DrawLine(Pens.Black, button.Left + 2, button.Top + 4, button.Right - 2, button.Top + 4);
                    if (!node.Expanded)
                        cache.Graphics.DrawLine(Pens.Black, button.Left + 4, button.Top + 2, button.Left + 4, button.Bottom - 2);
                }
            }
            Rectangle images = new Rectangle(x, bounds.Top, bounds.Right - x, bounds.Height);
            CustomDrawNodeImagesEventArgs imageArgs = new CustomDrawNodeImagesEventArgs(cache, images, Appearance.Row, node);
            if (CustomDrawNodeImages != null)
                CustomDrawNodeImages(this, imageArgs);
            if (imageArgs.Handled)
                return;
            if (StateImageList is ImageList && node.StateImageIndex >= 0 && node.StateImageIndex < ((ImageList)StateImageList).Images.Count)
            {
                cache.Graphics.DrawImage(((ImageList)StateImageList).Images[node.StateImageIndex], x, bounds.Top + 1, ImageSize, ImageSize);
                x += ImageSize;
            }
            int imageIndex = node == m_focusedNode ? node.SelectImageIndex : node.ImageIndex;
            if (SelectImageList is ImageList && imageIndex >= 0 && imageIndex < ((ImageList)SelectImageList).Images.Count)
                cache.Graphics.DrawImage(((ImageList)SelectImageList).Images[imageIndex], x, bounds.Top + 1, ImageSize, ImageSize);
        }
        #endregion
    }
}
