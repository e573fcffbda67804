/*
 * Builds and maintains tabbed tree-list views of items: createView adds a TabPage holding a
 * configured TreeListBlockSelector and returns its tab index, which the other methods take as the
 * view number. Rows are filled by calling beginItem, then addCell or addEnumCell once per column,
 * then endItem. All of these write to the shared currentNode in the view chosen by currentBOMView.
 * Column layouts are saved to and restored from streams or XML, and registerViewColumns records
 * each column's sort state in m_sortStates so that viewLayoutChanged can compare it with the live
 * columns. Thumbnail images stored in cells are disposed explicitly before nodes are cleared,
 * views are deleted or the form is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraBars.Localization;

namespace GBClassLib
{
    public partial class GlobalBOM : GBResizableForm
    {
        /// <summary>
        /// Appends a new child of currentParentNode to the current view and makes it currentNode,
        /// so the addCell, addEnumCell and endItem calls for the same item must come after this
        /// call and before the next beginItem. Convert.ToInt32 throws a FormatException when
        /// itemOrder is not integer text. The method always returns 1.
        /// </summary>
        public int beginItem(string s, string componentName, string componentParentName, string itemOrder, 
            bool expandable, bool expanded) 
        {
            TreeList theView = GetView(currentBOMView);

            currentNode = theView.AppendNode(null, currentParentNode);
            // HasChildren set to true shows an expand button even though the node has no children
            // yet, which lets BeforeNodeExpand, wired in createView, react to the first expand.
            currentNode.HasChildren = expandable;
            if (expanded == true)
            {
                // The node is queued in nodesForExpand instead of expanded here, so its expansion
                // waits until that queue is processed.
                nodesForExpand.Enqueue(currentNode);
            }

            // The cookie in Tag carries the item's metadata. addCell, addEnumCell and endItem cast
            // Tag straight back to BomItemCookie, so Tag must hold this cookie before any of them
            // runs.
            BomItemCookie cookie = new BomItemCookie();
            currentNode.Tag = cookie;
            // CellStates maps a column name to a style string. The special key "row" holds a style
            // for the whole row.
            cookie.CellStates = new Hashtable();
            cookie.ItemOrder = Convert.ToInt32(itemOrder);
            cookie.ComponentName = componentName;
            cookie.ComponentParentName = componentParentName;
  
            // An empty s means the row has no style, and then no "row" key is added. endItem tests
            // for that key when deciding focus. Add is safe here because the table was just
            // created.
            if (s != "")
            {
                cookie.CellStates.Add("row", s);
            }

            return 1;
        }

        /// <summary>
        /// Stores val in currentNode under the column whose key is col. It returns 0 when the
        /// current view has no such column and 1 otherwise. The "Thumbnail" column is special: it
        /// takes the bitmap handle instead of val, and its style argument is ignored.
        /// </summary>
        public int addCell(string col, string val, string style, System.IntPtr thumbnail)
        {
            TreeList theView = GetView(currentBOMView);

            TreeListColumn theColumn = theView.Columns[col];
            if (theColumn != null)
            {
                if (col == "Thumbnail")
                {
                    // A zero handle leaves whatever thumbnail the cell already holds.
                    if (thumbnail.ToInt32() != 0)
                    {
                        // The old image is disposed before it is replaced, because an overwritten
                        // Image would keep its GDI+ resources until finalization.
                        Image img = currentNode.GetValue(theColumn) as Image;
                        if (img != null)
                        {
                            img.Dispose();
                        }
                        // The new Image now belongs to the node cell and is released later by
                        // disposeThumbnail.
                        Image newImg = System.Drawing.Image.FromHbitmap(thumbnail);
                        currentNode.SetValue(theColumn, (object)newImg);
                    }
                    return 1;
                }

                currentNode.SetValue(theColumn, val);
                if (style != "")
                {
                    BomItemCookie cookie = (BomItemCookie)currentNode.Tag;
                    // The indexer overwrites an earlier style for the same column. Add would throw
                    // on a duplicate key.
                    cookie.CellStates[col] = style;
                }

                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Works like addCell but stores the integer boxed, so the cell holds an int and not its
        /// text. There is no thumbnail case. It returns 0 for an unknown column and 1 otherwise.
        /// </summary>
        public int addEnumCell(string col, int val, string style)
        {
            TreeList theView = GetView(currentBOMView);

            TreeListColumn theColumn = theView.Columns[col];
            if (theColumn != null)
            {
                currentNode.SetValue(theColumn, (object)val);
                if (style != "")
                {
                    BomItemCookie cookie = (BomItemCookie)currentNode.Tag;
                    cookie.CellStates[col] = style;
                }

                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Completes currentNode. It records the item id in the cookie and picks the icon as type
        /// offset by ItemTypeStart. For example, if ItemTypeStart were 5, a type of 3 would select
        /// image 8 for both the normal and the selected state. A promoted item gets state image 0.
        /// </summary>
        public int endItem(int id, int type, bool promoted, bool selected) 
        {
            TreeListBlockSelector theView = GetView(currentBOMView);

            int imageIndex = type + ItemTypeStart;
            // -1 means no state image is drawn for items that are not promoted.
            int stateIndex = -1;
            if (promoted)
            {
                stateIndex = 0;
            }
            BomItemCookie cookie = (BomItemCookie)currentNode.Tag;
            cookie.ItemId = id;
            currentNode.ImageIndex = imageIndex;
            currentNode.SelectImageIndex = imageIndex;
            currentNode.StateImageIndex = stateIndex;

            if (selected)
            {
                // A selected item takes focus unless viewInShowModelData is non-zero and the row
                // carries a "row" style. In other words, while that mode is on, only rows without
                // a row style can receive focus.
                if (theView.viewInShowModelData == 0 || cookie.CellStates.Contains("row") == false)
                {
                    theView.NodeWithFocus = currentNode;
                }
            }

            return 1;
        }

        /// <summary>
        /// Tears down every view. For each tab it unhooks the custom cell-edit handler and disposes
        /// its thumbnails while the tree list can still be reached, and only then removes and
        /// disposes the pages. The two bGet flags are held false for the whole teardown and set
        /// true again at the end. It always returns 1.
        /// </summary>
        public int deleteAllViews(string s) 
        {
            bGetCustomNodeCellStyle = false;
            bGetCustomNodeCellEdit = false;
            for (int i = 0; i < tabControl1.Controls.Count; i++)
            {
                TreeListBlockSelector theView = GetView(i);
                if (theView != null)
                {
                    theView.CustomNodeCellEdit -= theView.getCustomNodeCellEdit;
                }
                disposeThumbnailImages(i);
            }
            // The pages are copied into an array first, because Clear empties the collection that
            // would otherwise be walked during disposal.
            Control[] pages = new Control[tabControl1.Controls.Count];
            tabControl1.Controls.CopyTo(pages, 0);
            // Controls.Clear only detaches the pages. The explicit Dispose calls below release
            // each page and the tree list inside it.
            tabControl1.Controls.Clear();
            foreach (Control page in pages)
            {
                page.Dispose();
            }
            bGetCustomNodeCellStyle = true;
            bGetCustomNodeCellEdit = true;
            return 1;
        }

        /// <summary>
        /// Creates a new tab with a fully configured TreeListBlockSelector and returns its
        /// zero-based tab index. It also reapplies the given font to the form and to the shared
        /// repository editors. Because those editors are shared by every view, the font from the
        /// latest createView call applies to all views.
        /// </summary>
        public int createView(string s, string sFontName, float fontSize,  int enabled)
        {
            bGetCustomNodeCellStyle = false;
            bGetCustomNodeCellEdit = false;

            TabPage myTabPage = new System.Windows.Forms.TabPage();

            this.Font = new Font(sFontName, fontSize, this.Font.Style, GraphicsUnit.Point);
            AppearanceObject appearance = new AppearanceObject();
            // The font is built with the style already on the appearance, so bold or italic
            // settings survive and only the face and size change.
            appearance.Font = new Font(sFontName, fontSize, appearance.Font.Style);
            bomThumbnailEditor.Appearance.AssignInternal(appearance);
            bomDateEditor.Appearance.AssignInternal(appearance);
            bomCalcEditor.Appearance.AssignInternal(appearance);
            bomFormulaEditor.Appearance.AssignInternal(appearance);
            bomHyperlinkEditor.Appearance.AssignInternal(appearance);
            bomYesNoEditor.Appearance.AssignInternal(appearance);
            bomDesignStateEditor.Appearance.AssignInternal(appearance);
            bomUnitPopupContainerEdit.Appearance.AssignInternal(appearance);
            bomUnitPopupContainerControl.Font = new Font(sFontName, fontSize, bomUnitPopupContainerControl.Font.Style);
            bomUnitPopupTree.Font = new Font(sFontName, fontSize, bomUnitPopupTree.Font.Style);

            bomParamPopupTree.Appearance.HeaderPanel.Font = new Font(sFontName, fontSize, bomParamPopupTree.Appearance.HeaderPanel.Font.Style);
            bomParamPopupTree.Appearance.HeaderPanel.Options.UseFont = true;

            bomParamPopupTree.Appearance.Row.Font = new Font(sFontName, fontSize, bomParamPopupTree.Appearance.Row.Font.Style);
            bomParamPopupTree.Appearance.Row.Options.UseFont = true;

            bomParamPopupTree.Appearance.SelectedRow.Font = new Font(sFontName, fontSize, bomParamPopupTree.Appearance.SelectedRow.Font.Style);
            bomParamPopupTree.Appearance.SelectedRow.Options.UseFont = true;
 
            bomParamPopupTree.Appearance.FocusedCell.Font = new Font(sFontName, fontSize, bomParamPopupTree.Appearance.FocusedCell.Font.Style); 
            bomParamPopupTree.Appearance.FocusedCell.Options.UseFont = true;

            bomStructureImageComboBox.Appearance.AssignInternal(appearance);
            bomMaterialComboBox.Appearance.AssignInternal(appearance);

            myTabPage.SuspendLayout();

            tabControl1.ImageList = bomImageList;
            // This is computed before the page is added. The first tab gets -1, meaning no icon.
            // The tab added when one already exists gets SchemeTypeStart, the next one gets
            // SchemeTypeStart + 1, and so on.
            int imageIndex = tabControl1.Controls.Count == 0 ? -1 : tabControl1.Controls.Count - 1 + SchemeTypeStart;
            tabControl1.Controls.Add(myTabPage);

            // The index passed here is Count - 1 after the Add above, so it equals the new tab's
            // index and the value this method returns.
            TreeListBlockSelector theTreeList = new TreeListBlockSelector(this, tabControl1.Controls.Count - 1);
            ((System.ComponentModel.ISupportInitialize)(theTreeList)).BeginInit();

            myTabPage.Controls.Add(theTreeList);
            myTabPage.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            myTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            myTabPage.Name = s + "TabPage";
            myTabPage.TabIndex = 0;
            myTabPage.Text = s;
            myTabPage.ImageIndex = imageIndex;

            theTreeList.Dock = DockStyle.Fill;
            // BeginUpdate and EndUpdate batch the option changes. The finally block makes sure
            // EndUpdate runs even if a setter throws.
            theTreeList.OptionsBehavior.BeginUpdate();
            try
            {
                theTreeList.OptionsBehavior.Editable = false;
                theTreeList.OptionsBehavior.MoveOnEdit = true;
                theTreeList.OptionsBehavior.DragNodes = true;
                theTreeList.OptionsBehavior.ExpandNodeOnDrag = false;
                theTreeList.OptionsBehavior.ShowToolTips = true;
                theTreeList.OptionsBehavior.ResizeNodes = false;
                theTreeList.OptionsBehavior.AutoSelectAllInEditor = true;
                theTreeList.OptionsBehavior.AutoNodeHeight = false;
                theTreeList.OptionsBehavior.AutoChangeParent = false;
                theTreeList.OptionsBehavior.AutoFocusNewNode = false;
                theTreeList.OptionsBehavior.AutoPopulateColumns = false;
                theTreeList.OptionsBehavior.AutoMoveRowFocus = false;
                theTreeList.OptionsBehavior.CloseEditorOnLostFocus = true;
                theTreeList.OptionsBehavior.KeepSelectedOnClick = false;
                theTreeList.OptionsBehavior.SmartMouseHover = true;
                theTreeList.OptionsBehavior.ImmediateEditor = false;
                theTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
                theTreeList.OptionsBehavior.UseTabKey = true;
                theTreeList.OptionsBehavior.ShowEditorOnMouseUp = false;
            }
            finally
            {
                theTreeList.OptionsBehavior.EndUpdate();
            }
            theTreeList.OptionsSelection.BeginUpdate();
            try
            {
                theTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
                theTreeList.OptionsSelection.EnableAppearanceFocusedRow = false;
                theTreeList.OptionsSelection.MultiSelect = false;
                theTreeList.OptionsSelection.InvertSelection = false;
                theTreeList.OptionsSelection.UseIndicatorForSelection = false;
            }
            finally
            {
                theTreeList.OptionsSelection.EndUpdate();
            }
            theTreeList.OptionsView.BeginUpdate();
            try
            {
                theTreeList.OptionsView.AutoWidth = false;
                theTreeList.OptionsView.ShowButtons = true;
                theTreeList.OptionsView.ShowColumns = true;
                theTreeList.OptionsView.ShowHorzLines = true;
                theTreeList.OptionsView.ShowIndicator = true;
                theTreeList.OptionsView.ShowRoot = true;
                theTreeList.OptionsView.ShowVertLines = true;
                theTreeList.OptionsView.ShowFocusedFrame = false;
            }
            finally
            {
                theTreeList.OptionsView.EndUpdate();
            }
            theTreeList.OptionsMenu.EnableColumnMenu = true;
            theTreeList.OptionsMenu.EnableFooterMenu = false;
            theTreeList.AllowDrop = true;

            theTreeList.BestFitVisibleOnly = true;

            AppearanceObject app;
            // Selected rows and rows with hidden selection are painted in plain window colors, so
            // the built-in selection highlight does not show.
            app = theTreeList.Appearance.SelectedRow; app.BackColor = SystemColors.Window; app.ForeColor = SystemColors.WindowText; app.Options.UseBackColor = true; app.Options.UseForeColor = true;
            app = theTreeList.Appearance.HideSelectionRow; app.BackColor = SystemColors.Window; app.ForeColor = SystemColors.WindowText; app.Options.UseBackColor = true; app.Options.UseForeColor = true;

            theTreeList.Name = s + "TreeList";
            // Every view registers the same repository item instances, so editor appearance
            // changes made in any createView call affect all views.
            theTreeList.RepositoryItems.AddRange(new RepositoryItem[] { qtyMethodImageComboBox, bomStructureImageComboBox, bomLockImageComboBox, bomMaterialComboBox,
                                                                        bomDateEditor, bomCalcEditor, bomFormulaEditor, bomHyperlinkEditor, bomYesNoEditor,
                                                                        bomUnitPopupContainerEdit, bomParamPopupContainerEdit, bomDesignStateEditor, bomThumbnailEditor });

            theTreeList.RightToLeft = RightToLeft.Inherit;
            theTreeList.TabIndex = 4;
            theTreeList.Text = s;
            theTreeList.SelectImageList = bomImageList;
            theTreeList.StateImageList = bomStateImageList;
            theTreeList.ToolTipController = bomToolTipController;

            theTreeList.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;
            theTreeList.Appearance.BeginUpdate();
            // Walks every appearance object of the tree list and rebuilds its font with the new
            // face and size while keeping its style.
            foreach (object item in theTreeList.Appearance)
            {
                AppearanceObject itemApp = item as AppearanceObject;
                if (itemApp != null)
                {
                    itemApp.Font = new Font(sFontName, fontSize, itemApp.Font.Style);
                }
            }
            theTreeList.Appearance.EndUpdate();

            customIPropColumnDialog.Font = new System.Drawing.Font(sFontName, fontSize, customIPropColumnDialog.Font.Style);
            customIPropColumnDialog.customIPropColumns.Appearance.HeaderPanel.Font = (System.Drawing.Font)new Font(sFontName, fontSize, customIPropColumnDialog.customIPropColumns.Appearance.HeaderPanel.Font.Style);

            customIPropColumnDialog.customIPropColumns.Appearance.Row.Font = (System.Drawing.Font)new Font(sFontName, fontSize, customIPropColumnDialog.customIPropColumns.Appearance.Row.Font.Style);

            customIPropColumnDialog.customIPropColumns.Appearance.FocusedCell.Font = (System.Drawing.Font)new Font(sFontName, fontSize, customIPropColumnDialog.customIPropColumns.Appearance.FocusedCell.Font.Style);

            // Count is 1 only right after the first view has been added, so the node appearance
            // fonts are set once, by the first createView call.
            if (tabControl1.Controls.Count == 1)
            {
                SetNodeAppearanceObjectsFont(sFontName, fontSize);
            }

            // A disabled view paints its empty area dark grey with grey text. enableView can
            // switch this on or off later.
            if (enabled == 0)
            {
                AppearanceObject disabled = theTreeList.Appearance.Empty;
                disabled.BackColor = Color.DarkGray;
                disabled.ForeColor = SystemColors.GrayText;
                disabled.Options.UseBackColor = true;
                disabled.Options.UseForeColor = true;
            }

            theTreeList.CellValueChanged += new CellValueChangedEventHandler(cellValueChanged);
 
            ((System.ComponentModel.ISupportInitialize)(theTreeList)).EndInit();

            theTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(getCustomNodeCellStyle);
            theTreeList.PopupMenuShowing += new PopupMenuShowingEventHandler(showTreeListMenu);
            theTreeList.CalcNodeDragImageIndex += new CalcNodeDragImageIndexEventHandler(calcNodeDragImageIndex);
            theTreeList.CompareNodeValues += new CompareNodeValuesEventHandler(compareNodeValues);
            theTreeList.NodeChanged += new NodeChangedEventHandler(nodeChanged);

            theTreeList.FocusedColumnChanged += new FocusedColumnChangedEventHandler(
                   theTreeList.focusedColumnChanged);

            theTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(theTreeList.beforeFocusNode);
            theTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(selectionChanged);
            theTreeList.ColumnChanged += new ColumnChangedEventHandler(columnChanged);
            theTreeList.ColumnWidthChanged += new DevExpress.XtraTreeList.ColumnWidthChangedEventHandler(columnWidthChanged);
            theTreeList.DragObjectOver += new DragObjectOverEventHandler(onDragObjectOver);
            theTreeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(BeforeNodeExpand);

            theTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(theTreeList.OnGridCustomDrawCell);
            theTreeList.KeyDown += new System.Windows.Forms.KeyEventHandler(theTreeList.OnGridKeyDown);
            theTreeList.MouseDown += new MouseEventHandler(theTreeList.OnGridMouseDown);
            theTreeList.MouseMove += new MouseEventHandler(theTreeList.OnGridMouseMove);
            theTreeList.MouseUp += new MouseEventHandler(theTreeList.OnGridMouseUp);
            theTreeList.MouseDoubleClick += new MouseEventHandler(theTreeList.OnGridDoubleClick);

            theTreeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(theTreeList.beforeDragNode);
            theTreeList.DragOver += new DragEventHandler(theTreeList.dragOver);
            theTreeList.DragDrop += new DragEventHandler(theTreeList.dragDrop);
            theTreeList.HiddenEditor += new EventHandler(theTreeList.hiddenEditor);
            theTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(theTreeList.getCustomNodeCellEdit);
            theTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(theTreeList.showingEditor);
            theTreeList.ShownEditor += new EventHandler(theTreeList.shownEditor);
            theTreeList.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(theTreeList.invalidValueException);
            theTreeList.LayoutUpdated += new EventHandler(theTreeList.treeList_LayoutUpdated);
            theTreeList.TreeListMenuItemClick += new TreeListMenuItemClickEventHandler(theTreeList.treeList_TreeListMenuItemClick);

            myTabPage.ResumeLayout(false);
            // Forces the control to build its internal state now, before any nodes are appended
            // through beginItem.
            theTreeList.ForceInitialize();

            bGetCustomNodeCellStyle = true;
            bGetCustomNodeCellEdit = true;

            // This index is the nView or viewIndex that every other method in this file expects.
            return (tabControl1.Controls.Count - 1);
        }

        /// <summary>
        /// Accepts a dragged column as a valid drop only when it is currently hidden (VisibleIndex
        /// &lt; 0), so a hidden column can be shown again by dragging it in. Any other drag keeps
        /// the control's own decision.
        /// </summary>
        private void onDragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            TreeListColumn column = e.DragObject as TreeListColumn;
            if (column != null && column.VisibleIndex < 0)
            {
                e.DropInfo.Valid = true;
            } 
        }

        /// <summary>
        /// Renames the tab page and tree list to match viewName and switches the empty-area look.
        /// When the view is enabled, the colors are reset and the Use flags turned off so the
        /// default appearance applies again. It always returns 1.
        /// </summary>
        public int enableView(int nView, string viewName, int enabled)
        {
            TabPage myTabPage = tabControl1.TabPages[nView];
            myTabPage.Name = viewName + "TabPage";
            myTabPage.Text = viewName;

            TreeList theTreeList = GetView(nView);
            theTreeList.Name = viewName + "TreeList";
            theTreeList.Text = viewName;

            AppearanceObject disabled = theTreeList.Appearance.Empty;

            if (enabled == 0)
            {
                disabled.BackColor = Color.DarkGray;
                disabled.ForeColor = SystemColors.GrayText;
                disabled.Options.UseBackColor = true;
                disabled.Options.UseForeColor = true;
            }
            else
            {
                disabled.BackColor = SystemColors.Window;
                disabled.ForeColor = SystemColors.WindowText;
                disabled.Options.UseBackColor = false;
                disabled.Options.UseForeColor = false;
            }

            return 1;
        }

        public int clearView(int nView)
        {
            //  it's better to keep this code order in order not to degrade performance.
            TreeListBlockSelector theTreeList = GetView(nView);

            // bInUpdateView stays true for the whole clear. Thumbnails must be disposed before
            // ClearNodes, because once the nodes are gone their images can no longer be reached.
            bInUpdateView = true;

            disposeThumbnailImages(nView);
            theTreeList.ClearNodes();

            bInUpdateView = false;

            return 1;
        }

        /// <summary>
        /// Removes all columns of the view but leaves m_sortStates untouched. viewLayoutChanged
        /// therefore compares against the older snapshot until registerViewColumns runs again.
        /// </summary>
        public int clearColumns(int nView)
        {
            TreeList theTreeList = GetView(nView);

            theTreeList.Columns.Clear();

            return 1;
        }

        /// <summary>
        /// restoreViewPostProcess is generally used to restore the column layout 
        /// which has been saved into a stream or xml beforehand
        /// </summary>
        /// 
        private void restoreViewPostProcess(int viewIndex)
        {
            // A negative index means there is no view, and nothing is done.
            if (viewIndex < 0)
            {
                return;
            }
            TreeList theTreeList = GetView(viewIndex);

            // A restored layout can carry its own AutoWidth and best-fit settings, so these are
            // forced back to the values createView uses. The thumbnail column is kept at a fixed
            // width.
            theTreeList.OptionsView.AutoWidth = false;
            theTreeList.BestFitVisibleOnly = true;
            TreeListColumn tlc = theTreeList.Columns["Thumbnail"];
            if (tlc != null)
            {
                tlc.OptionsColumn.FixedWidth = true;
            }

            // The factory columns are restored before registerViewColumns runs, so the sort
            // snapshot and the registered column list include them.
            RestoreFactoryMemberColumns(viewIndex);
            registerViewColumns(viewIndex);
        }

        /// <summary>
        /// An unknown fieldName is ignored without any error.
        /// </summary>
        public void setColumnCaption(int viewIndex, string fieldName, string caption)
        {
            TreeListBlockSelector theTreeList = GetView(viewIndex);
            TreeListColumn tlc = theTreeList.Columns[fieldName];
            if (tlc != null)
            {
                tlc.Caption = caption;
            }
        }

        /// <summary>
        /// registerViewColumns is generally used to store the column info into messagehandler.
        /// NOTE this function must be called after all gb view columns are fully constructed with  
        /// either standard attributes or construct-from-stream flavor. 
        /// </summary>
        /// 
        public void registerViewColumns(int viewIndex)
        {
            // Replaces the sort snapshot for the view with each column's SortIndex and SortOrder,
            // stored by column position. It also reports the columns to messageHandler. Columns
            // whose Tag is not "0" are reported as custom columns with consecutive type indexes.
            // For example, tags "0", "17", "0", "4" give propIndex 17 with typeIndex 0 and
            // propIndex 4 with typeIndex 1. Visible columns tagged "0" are reported as standard
            // columns with their visible position. Every column needs a non-null Tag, or ToString
            // throws.
            TreeList theTreeList = GetView(viewIndex);
            int typeIndex = 0;
            TreeListColumnCollection columnCol = theTreeList.Columns;

            // Entry i belongs to column i, so viewLayoutChanged only gives meaningful results
            // while the column order stays the same. SortOrder is stored by cast and later
            // compared as an int.
            m_sortStates[viewIndex] = new SortState[columnCol.Count];
            for (int i = 0; i < columnCol.Count; i++)
            {
                m_sortStates[viewIndex][i].m_index = columnCol[i].SortIndex;
                m_sortStates[viewIndex][i].m_order = (DevExpress.Data.ColumnSortOrder)columnCol[i].SortOrder;

                if (columnCol[i].Tag.ToString() != "0")
                {
                    string caption = columnCol[i].Caption;
                    int propIndex = Convert.ToInt32(columnCol[i].Tag);
                    // A hidden column has a negative VisibleIndex and is reported as 0. A visible
                    // column is reported as 1.
                    int cVisible = (columnCol[i].VisibleIndex < 0) ? 0 : 1;
                    messageHandler.AddCustomIPropColumn(caption, typeIndex, propIndex, viewIndex, cVisible);
                    typeIndex++;
                }
                else 
                {
                    if (columnCol[i].VisibleIndex >= 0)
                        messageHandler.SetStdColumnVisibility(viewIndex, columnCol[i].FieldName, columnCol[i].VisibleIndex);
                }
            }
        }

        /// <summary>
        /// restoreViewLayout a backup window layout from a stream
        /// </summary>
        /// 
        public int restoreViewLayout(int viewIndex, System.IO.Stream s)
        {
            // A negative index returns 0 without reading the stream. Otherwise the layout is
            // loaded, post-processed, and the method returns 1.
            if (viewIndex < 0) return 0;
            TreeList theTreeList = GetView(viewIndex);

            theTreeList.RestoreLayoutFromStream(s);
            restoreViewPostProcess(viewIndex);

            return 1;
        }

        /// <summary>
        /// RestoreLayoutFromXml a backup window layout from an xml file
        /// </summary>
        /// 
        public int RestoreLayoutFromXml(int viewIndex, string s)
        {
            // Same flow as restoreViewLayout, except that s is passed to RestoreLayoutFromXml as
            // the source.
            if (viewIndex < 0) return 0;

            TreeList theTreeList = GetView(viewIndex);

            theTreeList.RestoreLayoutFromXml(s);
            restoreViewPostProcess(viewIndex);

            return 1;
        }

        /// <summary>
        /// viewLayoutChanged check currently saved bom column setting and recent 
        /// column setting which may be changed randomly via user input.
        /// </summary>
        public bool viewLayoutChanged(int viewIndex)
        {
            // The changed flag is sticky. Once it is true it is returned without rechecking, and
            // nothing in this method resets it. With no snapshot, any sorted column counts as a
            // change. With a snapshot of the same length, any difference in sort index or order
            // counts. A different column count always counts, for example 5 recorded columns
            // against 6 live ones.
            if (viewIndex < 0) return false;

            if (m_layoutsChanged[viewIndex] == false)
            {
                TreeList treeList = GetView(viewIndex);

                TreeListColumnCollection columnCol = treeList.Columns;

                // a new scheme is created
                if (m_sortStates[viewIndex] == null)
                {
                    for (int i = 0; i < columnCol.Count; i++)
                    {
                        // different sorting index indicates layout has been
                        // changed.
                        if (columnCol[i].SortIndex != -1)
                        {
                            m_layoutsChanged[viewIndex] = true;
                            break;
                        }
                    }
                }
                // if the column collection count is different, 
                // it requires the bom layout to be saved.
                else if (m_sortStates[viewIndex].Length == columnCol.Count)
                {
                    for (int i = 0; i < columnCol.Count; i++)
                    {
                        if (columnCol[i].SortIndex != m_sortStates[viewIndex][i].m_index ||
                            (int)columnCol[i].SortOrder != (int)(m_sortStates[viewIndex][i].m_order))
                        {
                            m_layoutsChanged[viewIndex] = true;
                            break;
                        }
                    }
                }
                else
                {
                    m_layoutsChanged[viewIndex] = true;
                }
            }
            return m_layoutsChanged[viewIndex];
        }

        /// <summary>
        /// Forces the view to report a changed layout, whatever its columns look like.
        /// </summary>
        public void setLayoutChanged(int viewIndex)
        {
            m_layoutsChanged[viewIndex] = true;
        }

        public void saveViewLayout(int viewIndex, System.IO.Stream s)
        {
            // When the view is a factory view, RemoveFactoryColumns is applied to the live view
            // before saving, and nothing here adds the columns back. restoreViewPostProcess calls
            // RestoreFactoryMemberColumns after a load.
            if (viewIndex < 0) return;
            // remove the factory bom columns before saving the scheme
            if (messageHandler.IsFactoryBOM())
            {
                RemoveFactoryColumns(viewIndex);
            }
            TreeList theTreeList = GetView(viewIndex);
            theTreeList.SaveLayoutToStream(s);
        }

        public void SaveLayoutToXml(int viewIndex, string s)
        {
            if (viewIndex < 0) return;
            // remove the factory bom columns before saving the scheme
            if (messageHandler.IsFactoryBOM())
            {
                RemoveFactoryColumns(viewIndex);
            }
            TreeList theTreeList = GetView(viewIndex);

            // A failed XML save is only written to the console. The caller is not told about it.
            try
            {
                theTreeList.SaveLayoutToXml(s);
            }
            catch
            {
                System.Console.WriteLine("Saving XML file failed.");
            }
        }

        public int getSelectedTab()
        {
            // Returns -1 when no tab is selected.
            return tabControl1.SelectedIndex;
        }

        /// <summary>
        /// Only stores the index in initialBOMScheme. No tab is switched here.
        /// </summary>
        public void setInitialTab(int iTab)
        {
            initialBOMScheme = iTab;
        }

        public bool IsTabMarkedForRefresh(int iTab)
        {
            // Indexes outside the existing tabs count as not marked.
            if (iTab < 0 || iTab >= tabControl1.Controls.Count)
            {
                return false;
            }
            TreeListBlockSelector theTreeList = GetView(iTab);

            return (theTreeList.IsFlagOn(TreeListBlockSelector.flags.needBOMViewRefreshOnActivate));
        }

        /// <summary>
        /// Sets or clears the refresh-on-activate flag of one view. Out-of-range indexes are
        /// ignored, and so is every call made while m_bSuspendTabMarking is true.
        /// </summary>
        public void MarkTabForRefresh(int iTab, bool mark)
        {
            if (iTab < 0 || iTab >= tabControl1.Controls.Count)
            {
                return;
            }
            if (m_bSuspendTabMarking)
            {
                return;
            }
            TreeListBlockSelector theTreeList = GetView(iTab);

            if (mark)
            {
                theTreeList.SetFlag(TreeListBlockSelector.flags.needBOMViewRefreshOnActivate);
            }
            else
            {
                theTreeList.UnsetFlag(TreeListBlockSelector.flags.needBOMViewRefreshOnActivate);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // messageHandler is terminated before base.OnClosed raises the Closed event, so Closed
            // handlers run after termination.
            messageHandler.Terminate();
            base.OnClosed(e);
        }

        /// <summary>
        /// Disposes the image in this node's thumbnail cell and then recurses depth-first into
        /// every child. The cell keeps the disposed Image object, so it must not be drawn
        /// afterwards.
        /// </summary>
        private void disposeThumbnail(TreeListBlockSelector treeList, TreeListNode node, TreeListColumn column)
        {     
            Image img = node.GetValue(column) as Image;
            if (img != null)
            {
                img.Dispose();
            }
            // i holds the child count taken once before the loop, and j walks the children from 0
            // to i - 1.
            for (int i = node.Nodes.Count, j = 0; j<i; j++)
            {
                disposeThumbnail(treeList, node.Nodes[j], column);
            }
        }

        /// <summary>
        /// Returns early when the view does not exist or has no top-level nodes. Otherwise it finds
        /// the first column whose FieldName is "Thumbnail" and disposes that column's images in
        /// every root subtree.
        /// </summary>
        private void disposeThumbnailImages(int nView)
        {
            TreeListBlockSelector treeList = GetView(nView);
            if (treeList == null)
            {
                return;
            }
            TreeListNodes nodes = treeList.Nodes;
            int count = nodes.Count;
            if (count == 0)
            {
                return;
            }

            TreeListColumnCollection theCols = treeList.Columns;

            for (int i = 0; i < theCols.Count; i++)
            {
                if (theCols[i].FieldName == "Thumbnail")
                {
                    TreeListColumn thumbnailColumn = theCols[i];
                    for (int j = 0; j < count; j++)
                    {
                        disposeThumbnail(treeList, nodes[j], thumbnailColumn);
                    }
                    break;
                }
            }
        }
 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The localizer Active properties are static. Restoring the saved defaults keeps
                // the localizers installed by this form from outliving it.
                if (defaultLocalizer != null)
                {
                    TreeListLocalizer.Active = defaultLocalizer;
                    defaultLocalizer = null;
                }
                if (defaultBarLocalizer != null)
                {
                    BarLocalizer.Active = defaultBarLocalizer;
                    defaultBarLocalizer = null;
                }
                if (defaultEditorLocalizer != null)
                {
                    DevExpress.XtraEditors.Controls.Localizer.Active = defaultEditorLocalizer;
                    defaultEditorLocalizer = null;
                }

                for (int i = 0; i < tabControl1.Controls.Count; i++)
                {
                    TreeListBlockSelector theView = GetView(i);

                    if (theView != null)
                    {
                        theView.CustomNodeCellEdit -= theView.getCustomNodeCellEdit;
                    }
                }

                // Thumbnails are disposed for every view before base.Dispose disposes the child
                // controls, which still holds the nodes that reference the images.
                for (int i = tabControl1.Controls.Count, j = 0; j < i; j++)
                {
                    disposeThumbnailImages(j);
                }
                if (components != null)
                {
                    components.Dispose();
                }
                // messageHandler is set to null after disposal, so a second Dispose call skips it.
                if (messageHandler != null)
                {
                    messageHandler.Dispose();
                    messageHandler = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Snapshot of one column's sort state. m_index is the column's SortIndex, which is -1 for
        /// an unsorted column, and m_order is its sort direction.
        /// </summary>
        private struct SortState
        {
            public int                          m_index;
            public DevExpress.Data.ColumnSortOrder m_order;
        };
    }
}
