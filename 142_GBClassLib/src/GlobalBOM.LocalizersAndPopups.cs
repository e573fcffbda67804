/*
 * Adds the parts of the GlobalBOM form that localize DevExpress strings, fill column cells, handle
 * popup editors and the formula bar, and append columns to a view. Column cells are filled by
 * walking each node tree recursively and asking messageHandler for one value per node, using
 * currentBOMView and the column's Tag as the type code. That Tag is the Type string given to
 * appendColumns, so columns must be built there before they are populated. The popup and formula
 * handlers all work on the view of the selected tab, found through
 * GetView(tabControl1.SelectedIndex).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
//--------------------------


namespace GBClassLib
{
    public partial class GlobalBOM : GBResizableForm
    {
        /// <summary>
        /// Orders columns by VisibleIndex in ascending order, so hidden columns (index -1) sort
        /// ahead of every visible one.
        /// </summary>
        private class columnVisiblePositionComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                TreeListColumn tlx = x as TreeListColumn;
                int xVisIndex = tlx.VisibleIndex;
                TreeListColumn tly = y as TreeListColumn;
                int yVisIndex = tly.VisibleIndex;
                if (xVisIndex < yVisIndex)
                    return -1;
                else if (xVisIndex > yVisIndex)
                    return 1;
                return 0;
            }
        }

        /// <summary>
        /// Gives the same ascending VisibleIndex order, using int.CompareTo instead of explicit
        /// branches.
        /// </summary>
        private class ExportColumnComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((TreeListColumn)x).VisibleIndex.CompareTo(((TreeListColumn)y).VisibleIndex);
            }
        }

        /// <summary>
        /// Supplies tree-list menu and customization captions through the delegate passed to the
        /// constructor, using resource indices 0 to 5.
        /// </summary>
        internal class GlobalBOMLocalizer : DevExpress.XtraTreeList.Localization.TreeListLocalizer
        {
            private LoadStringFromResourceMethod LoadStringFromResource;

            public GlobalBOMLocalizer(LoadStringFromResourceMethod loadStringFromResource)
            {
                LoadStringFromResource = loadStringFromResource;
            }

            public override string GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId id)
            {
                string val = "";
                switch (id)
                {
                    case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnSortAscending:
                        return LoadStringFromResource(0u);
                    case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnSortDescending:
                        return LoadStringFromResource(1u);
                    case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnColumnCustomization:
                        return LoadStringFromResource(2u);
                    case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnBestFit:
                        return LoadStringFromResource(3u);
                    case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnBestFitAllColumns:
                        return LoadStringFromResource(4u);
                    case DevExpress.XtraTreeList.Localization.TreeListStringId.ColumnCustomizationText:
                        return LoadStringFromResource(5u);
                    // Any other id yields an empty string, not the base localizer's text.
                    default:
                        val = "";
                        break;
                }
                return val;
            }

        }

        /// <summary>
        /// Supplies five bar customization strings from resource indices 19 to 23. All other ids
        /// fall back to the DevExpress defaults.
        /// </summary>
        internal class GlobalBOMBarLocalizer : DevExpress.XtraBars.Localization.BarLocalizer
        {
            private LoadStringFromResourceMethod LoadStringFromResource;

            public GlobalBOMBarLocalizer(LoadStringFromResourceMethod loadStringFromResource)
            {
                LoadStringFromResource = loadStringFromResource;
            }

            public override string GetLocalizedString(DevExpress.XtraBars.Localization.BarString id)
            {
                switch (id)
                {
                    case DevExpress.XtraBars.Localization.BarString.AddOrRemove:
                        return LoadStringFromResource(19u);
                    case DevExpress.XtraBars.Localization.BarString.CustomizeButton:
                        return LoadStringFromResource(20u);
                    case DevExpress.XtraBars.Localization.BarString.ResetBar:
                        return LoadStringFromResource(21u);
                    case DevExpress.XtraBars.Localization.BarString.ResetBarCaption:
                        return LoadStringFromResource(22u);
                    case DevExpress.XtraBars.Localization.BarString.ResetButton:
                        return LoadStringFromResource(23u);
                    default:
                        return base.GetLocalizedString(id);
                }
            }
        }
        /// <summary>
        /// Takes text-editor context menu and date-edit button captions straight from the project
        /// resources. Other ids use the base strings.
        /// </summary>
        internal class GlobalBOMEditorLocalizer : DevExpress.XtraEditors.Controls.Localizer
        {
            public override string GetLocalizedString(DevExpress.XtraEditors.Controls.StringId id)
            {
                switch (id)
                {
                    case DevExpress.XtraEditors.Controls.StringId.TextEditMenuCopy:
                        return GBClassLib.Properties.Resources.TextEditMenuCopy;
                    case DevExpress.XtraEditors.Controls.StringId.TextEditMenuCut:
                        return GBClassLib.Properties.Resources.TextEditMenuCut;
                    case DevExpress.XtraEditors.Controls.StringId.TextEditMenuDelete:
                        return GBClassLib.Properties.Resources.TextEditMenuDelete;
                    case DevExpress.XtraEditors.Controls.StringId.TextEditMenuPaste:
                        return GBClassLib.Properties.Resources.TextEditMenuPaste;
                    case DevExpress.XtraEditors.Controls.StringId.TextEditMenuSelectAll:
                        return GBClassLib.Properties.Resources.TextEditMenuSelectAll;
                    case DevExpress.XtraEditors.Controls.StringId.TextEditMenuUndo:
                        return GBClassLib.Properties.Resources.TextEditMenuUndo;
                    case DevExpress.XtraEditors.Controls.StringId.DateEditClear:
                        return GBClassLib.Properties.Resources.DateEditClear;
                    case DevExpress.XtraEditors.Controls.StringId.DateEditToday:
                        return GBClassLib.Properties.Resources.DateEditToday;
                    default:
                        return base.GetLocalizedString(id);
                }
            }
        }

        /// <summary>
        /// Fills every cell of one column by recursing from each root node. The unbound-load
        /// bracket groups all the value writes into one load.
        /// </summary>
        private void PopulateColumnCells(DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            TreeListBlockSelector theTreeList = column.TreeList as TreeListBlockSelector;
            if (theTreeList == null) return;
            TreeListNodes nodes = theTreeList.Nodes;

            int cnt = nodes.Count;
            if (cnt > 0)
            {
                theTreeList.BeginUnboundLoad();
                // Must be set before populateColumn runs, because every PopulateColumnValue call
                // passes currentBOMView to pick the view.
                currentBOMView = tabControl1.SelectedIndex;
                for (int i = 0; i < cnt; i++)
                    populateColumn(theTreeList, nodes[i], column);
                theTreeList.EndUnboundLoad();

                if (bestFitAllColumns)
                {
                    // The flag is raised only while BestFit runs and is cleared straight
                    // afterwards. It is a form field that other code can read.
                    m_bSuspendBestFit = true;
                    column.BestFit();
                    m_bSuspendBestFit = false;
                }

                // Only these three fields cause the focused node's cell editors to be refreshed
                // after the fill.
                if (column.FieldName == "Material" ||
                    column.FieldName == "Base Unit" ||
                     column.FieldName == "Base Quantity")
                    theTreeList.UpdateCellEditors(theTreeList.NodeWithFocus);
            }
        }

        /// <summary>
        /// Reacts to user width changes and ignores those made while bInUpdateView is set. It marks
        /// the current tab's layout as changed. Resizing the Thumbnail column sets the row height
        /// to the column width, capped, e.g. width 120 with maxThumbnailHeight 64 gives rows 64
        /// high. Resizing any other column switches off bestFitAllColumns.
        /// </summary>
        private
        void columnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            if (!bInUpdateView)
            {
                m_layoutsChanged[tabControl1.SelectedIndex] = true;

                TreeListBlockSelector tlbs = sender as TreeListBlockSelector;
                TreeListColumn column = e.Column;
                if (column.FieldName == "Thumbnail")
                    tlbs.RowHeight = Math.Min(column.Width, maxThumbnailHeight);
                else
                    if (bestFitAllColumns)
                        bestFitAllColumns = false;
            }
        }

        /// <summary>
        /// Depth-first: the node is sent before its children. currentNode is updated at each step,
        /// so it holds the node whose value is being requested during each PopulateColumnValue
        /// call.
        /// </summary>
        private void populateColumn(TreeListBlockSelector treeList, TreeListNode node, TreeListColumn column)
        {
            currentNode = node;
            int[] nodePath = treeList.ItemToPath(node);
            // column.Tag must be a numeric string, as set from the Type array in appendColumns.
            // Otherwise Convert.ToInt32 throws a FormatException.
            messageHandler.PopulateColumnValue(currentBOMView, nodePath, column.FieldName, Convert.ToInt32(column.Tag.ToString()));
            for (int i = 0, cnt = node.Nodes.Count; i < cnt; i++)
                populateColumn(treeList, node.Nodes[i], column);
        }

        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The view options menu opens only on a plain right click (no modifier keys) and only
            // when getSchemeIdIndex() is above 0. Its buttons are updated after the popup is
            // shown.
            if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None && getSchemeIdIndex() > 0)
            {
                viewOptionsContextMenu.ShowPopup(Control.MousePosition);
                updateViewOptionsButtons();
            }
        }

        /// <summary>
        /// ClosePopup accepts the popup's value. The tree list's in-place editor is then closed so
        /// the cell leaves edit mode.
        /// </summary>
        private void bomUnitPopupOK_Click(object sender, EventArgs e)
        {
            ((PopupBaseEdit)bomUnitPopupContainerEdit.PopupControl.OwnerEdit).ClosePopup();
            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);
            treeList.CloseEditor();
        }

        /// <summary>
        /// CancelPopup discards the popup's value before the in-place editor is closed.
        /// </summary>
        private void bomUnitPopupCancel_Click(object sender, EventArgs e)
        {
            ((PopupBaseEdit)bomUnitPopupContainerEdit.PopupControl.OwnerEdit).CancelPopup();
            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);
            treeList.CloseEditor();
        }

        /// <summary>
        /// OK is enabled only for a selected node that has a parent and no children, so top-level
        /// nodes and nodes that have child nodes cannot be chosen.
        /// </summary>
        private void bomUnitPopupTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Parent != null && e.Node.FirstNode == null)
            {
                bomUnitPopupOK.Enabled = true;
            }
            else
            {
                bomUnitPopupOK.Enabled = false;
            }
        }

        private void bomParamPopupOK_Click(object sender, EventArgs e)
        {
            ((PopupBaseEdit)bomParamPopupContainerEdit.PopupControl.OwnerEdit).ClosePopup();
            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);
            treeList.CloseEditor();
        }

        private void bomParamPopupCancel_Click(object sender, EventArgs e)
        {
            ((PopupBaseEdit)bomParamPopupContainerEdit.PopupControl.OwnerEdit).CancelPopup();
            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);
            treeList.CloseEditor();
        }

        /// <summary>
        /// Same rule as the unit popup: the focused node must have a parent and no child nodes for
        /// OK to be enabled.
        /// </summary>
        private void bomParamPopupTree_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null && e.Node.ParentNode != null && e.Node.Nodes.Count == 0)
            {
                bomParamPopupOK.Enabled = true;
            }
            else
            {
                bomParamPopupOK.Enabled = false;
            }
        }


        /*******************Quickformat block editor stuff**********************/
        private void updateFormulabarEditbox()
        {
            // res stays 0 when the focused cell is not editable. Then, like any result other than
            // 1, it disables the formula box and the builder and clears the text.
            int res = 0;
            string theFormula = string.Empty;

            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);

            if (treeList.FocusedCellEditable() == true)
                res = treeList.FormulaFromFocusedCell(out theFormula);

            if (res == 1)
            {
                FormulabarEditbox.Enabled = true;
                FormulaBuilder.Enabled = true;
                FormulabarEditbox.EditValue = theFormula;
            }
            else
            {
                FormulabarEditbox.Enabled = false;
                FormulaBuilder.Enabled = false;
                FormulabarEditbox.EditValue = string.Empty;
            }
        }

        //interface from form to a hidden inplace-editor
        private void Formula_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);
            // Pushes the formula bar text into the focused cell through the tree list's hidden
            // in-place editor.
            string newValue = FormulabarEditbox.EditValue.ToString();
            treeList.EditValueShowingEditor(newValue);
        }

        private void FormulaBuilder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string stateIn;
            string stateOut = string.Empty;
            TreeListBlockSelector treeList = (TreeListBlockSelector)GetView(tabControl1.SelectedIndex);
            int[] nodePath = treeList.ItemToPath(treeList.NodeWithFocus);
            int res = 0;

            // The BOM editor is disabled for the length of BuildFormula and enabled again
            // afterwards. The form's handle is passed in along with the scheme index and node
            // path.
            disableBOMEditor();
            treeList.FormulaFromFocusedCell(out stateIn);
            res = messageHandler.BuildFormula(getSchemeIdIndex(), nodePath, stateIn, out stateOut, this.Handle);
            enableBOMEditor();

            // Only a result of 1 writes the built formula back to the cell. Any other result
            // leaves the cell unchanged.
            if (res != 1)
                return;

            treeList.EditValueShowingEditor(stateOut);
        }

        /// <summary>
        /// Static, so these bounds and window state are shared by every GlobalBOM instance.
        /// </summary>
        private static System.Drawing.Rectangle m_Form1Bounds = new Rectangle();
        private static FormWindowState m_Form1WndState = FormWindowState.Normal;

        /// <summary>
        /// Builds one column per Property entry. Property, ReadOnly, Caption, DefaultView, Type and
        /// visiblePosition are read in step by index, so each one except ReadOnly must be at least
        /// as long as Property. A column is visible only when its DefaultView entry is non-empty
        /// and its position is not -1. A visible column is inserted into m_visibleColumnList at
        /// that position and columnIndex is incremented. All columns are added to the view in one
        /// AddRange call, and the method always returns 1.
        /// </summary>
        public int
        appendColumns(int viewIndex, string[] Property, string[] ReadOnly, string[] Caption, string[] DefaultView, string[] Type, int[] visiblePosition)
        {
            DevExpress.XtraTreeList.TreeList view = GetView(viewIndex);

            int columnCnt = Property.Length;

            DevExpress.XtraTreeList.Columns.TreeListColumn[] columns = new DevExpress.XtraTreeList.Columns.TreeListColumn[columnCnt];

            for (int i = 0; i < columnCnt; i++)
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = new DevExpress.XtraTreeList.Columns.TreeListColumn();

                column.Caption = Caption[i];
                column.FieldName = Property[i];
                column.Name = "treeList" + Property[i];
                // The Type string kept here is what populateColumn converts to an int and what
                // relatedColumnName compares with "0".
                column.Tag = Type[i];

                if (DefaultView[i] == "" || visiblePosition[i] == -1)
                    column.VisibleIndex = -1;
                else
                {
                    m_visibleColumnList.Insert(visiblePosition[i], column);
                    column.VisibleIndex = visiblePosition[i];
                    columnIndex++;
                }
                columns.SetValue(column, i);
            }

            view.Columns.AddRange(columns);

            return 1;
        }

        /// <summary>
        /// Presents a raw window handle as an IWin32Window.
        /// </summary>
        private class WindowWrapper : System.Windows.Forms.IWin32Window
        {
            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }

            private IntPtr _hwnd;
        }

        private void bomFormulaEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) is swallowed only while a bar edit item is active, and it
            // closes that item's editor.
            if (e.KeyChar == (char)13 && barManager.ActiveEditItemLink != null)
            {
                e.Handled = true;
                barManager.ActiveEditItemLink.CloseEditor();
            }
        }
    }
}
