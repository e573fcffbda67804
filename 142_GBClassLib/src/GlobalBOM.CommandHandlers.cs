/*
 * Handles the toolbar, context-menu, tree-list and tab events of the BOM editor form. Most
 * handlers look up the tree of the active tab with GetView(tabControl1.SelectedIndex), pass the
 * work to messageHandler, and then refresh with RefreshBOM or LayoutChanged. Form-level flags link
 * the handlers: bInUpdateView stops reactions to expansion, selection and column changes while a
 * view loads, bGetCustomNodeCellStyle gates cell styling during a forced tab reselection, and
 * m_bSuspendBestFit is raised around bulk expand and collapse. A tree's viewInShowModelData holds
 * the tab index whose model data it shows, with 0 meaning normal mode, and the show/clear
 * handlers, getSchemeIdIndex, tab switching and menu enabling all read it. Children load on
 * demand: BeforeNodeExpand calls PopulateSubnodes, which sets currentBOMView and currentParentNode
 * around messageHandler.ExpandItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Controls;
using System.Collections;

namespace GBClassLib
{
    public partial class GlobalBOM : GBClassLib.GBResizableForm
    {
        #region Child Control Event Handlers
        /// <summary>
        /// Clears any header sort on the active tree, then sends the captions of its visible
        /// columns to PrepareSort in ExportColumnComparer order. The tree is only laid out again
        /// when PrepareSort returns true.
        /// </summary>
        private void sortButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomPropertyList = GetView(tabControl1.SelectedIndex);
            // An empty tree returns at once, so PrepareSort is not called and the editor is not
            // disabled.
            int numSortedNodes = bomPropertyList.Nodes.Count;
            if (numSortedNodes > 0)
            {
                DevExpress.XtraTreeList.Columns.TreeListColumnCollection columns = bomPropertyList.Columns;
                System.Collections.ArrayList columnList = new System.Collections.ArrayList();
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in columns)
                {
                    // Every column's sort order is reset, hidden or not. Only columns with
                    // VisibleIndex >= 0 are passed on, since hidden columns have VisibleIndex -1.
                    if (col.SortOrder != System.Windows.Forms.SortOrder.None)
                        col.SortOrder = System.Windows.Forms.SortOrder.None;
                    if (col.VisibleIndex >= 0)
                        columnList.Add(col);
                }
                // The comparer sets the order of the captions, so colNames[0] is the first column
                // in that order and not necessarily the leftmost on screen.
                columnList.Sort(new ExportColumnComparer());
                string[] colNames = new string[columnList.Count];
                for (int i = 0; i < columnList.Count; i++)
                    colNames[i] = ((DevExpress.XtraTreeList.Columns.TreeListColumn)columnList[i]).Caption;

                // The editor is disabled while PrepareSort runs with the form's handle. It is
                // re-enabled whatever PrepareSort returns.
                disableBOMEditor();
                if (messageHandler.PrepareSort(colNames, tabControl1.SelectedIndex, this.Handle))
                    bomPropertyList.LayoutChanged();
                enableBOMEditor();
            }
        }

        /// <summary>
        /// Depth-first, pre-order search of a node and its descendants. It returns true at the
        /// first node whose path CheckCustomIPropertyReadOnly reports as 1, and visits no further
        /// nodes after that.
        /// </summary>
        private bool checkCustomIPropReadOnlyHelper(TreeListNode parentNode)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            // messageHandler addresses items by the integer path from ItemToPath, not by
            // TreeListNode.
            int[] path = bomTree.ItemToPath(parentNode);
            if (messageHandler.CheckCustomIPropertyReadOnly(getSchemeIdIndex(), path) == 1)
                return true;

            if (parentNode.HasChildren)
            {
                TreeListNodes nodes = parentNode.Nodes;
                int nodeCount = nodes.Count;
                for (int i = 0; i < nodeCount; i++)
                {
                    TreeListNode node = nodes[i];
                    if (checkCustomIPropReadOnlyHelper(node))
                        return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Calls AddCustomIProperty for column customIPropColFieldName on the node and then on each
        /// descendant, in pre-order. Results are OR-ed, so one true anywhere in the subtree asks
        /// the caller to refresh.
        /// </summary>
        private bool addCustomIPropertyHelper(TreeListNode parentNode)
        {
            bool bDoRefresh = false;
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            int[] path = bomTree.ItemToPath(parentNode);
            try
            {
                // customIPropColFieldName is set by showTreeListMenu when the menu opens over a
                // column header, before this menu item can be clicked.
                bDoRefresh |= messageHandler.AddCustomIProperty(getSchemeIdIndex(), path, customIPropColFieldName);
            }
            catch (System.NullReferenceException ex)
            {
                // An exception for one node is written to the console and swallowed. The recursion
                // then still goes on into that node's children.
                Console.WriteLine("{0} Caught exception #1.", ex);
            }
            catch
            {
                Console.WriteLine("Caught exception #2.");
            }

            if (parentNode.HasChildren)
            {
                TreeListNodes nodes = parentNode.Nodes;
                int nodeCount = nodes.Count;
                for (int i = 0; i < nodeCount; i++)
                {
                    TreeListNode node = nodes[i];
                    bDoRefresh |= addCustomIPropertyHelper(node);
                }
            }

            return bDoRefresh;
        }

        /// <summary>
        /// Click handler for the add-custom-property menu item built in showTreeListMenu. It works
        /// only on the tree of the active tab.
        /// </summary>
        private void addCustomIProperty(object sender, EventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            TreeListNodes nodes = bomTree.Nodes;
            int nodeCount = nodes.Count;

            int i;
            // Stops at the first top-level subtree that holds a read-only item.
            for (i = 0; i < nodeCount; i++)
            {
                TreeListNode node = nodes[i];
                if (checkCustomIPropReadOnlyHelper(node) == true)
                    break;
            }

            // The adding pass walks every top-level subtree. The whole BOM is refreshed once at
            // the end, and only if at least one add returned true.
            bool bRefreshTab = false;
            for (i = 0; i < nodeCount; i++)
            {
                TreeListNode node = nodes[i];
                bRefreshTab |= addCustomIPropertyHelper(node);
            }

            if (bRefreshTab)
                RefreshBOM(false);
        }

        /// <summary>
        /// Switches the active tree into model-data mode, but only from normal mode
        /// (viewInShowModelData 0). Selection state and the focused path are saved first.
        /// </summary>
        private void showModelDataButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);

            if (bomTree.viewInShowModelData == 0)
            {
                bomTree.saveItemSelectedState();

                // The path must be read before ClearNodes, because ItemToPath needs the focused
                // node to still be in the tree.
                int[] curItemId = bomTree.ItemToPath(bomTree.NodeWithFocus);
                // The tab index becomes the mode marker, so on tab 0 the stored value stays 0. The
                // other handlers test for > 0.
                bomTree.viewInShowModelData = tabControl1.SelectedIndex;
                // Every editing and layout action is turned off. clearModelDataButton is left as
                // the way back to normal mode.
                exportBOMData.Enabled = false;
                insertBOMInNotebook.Enabled = false;
                sortButton.Enabled = false;
                renumberButton.Enabled = false;
                chooseColumnsButton.Enabled = false;
                createIPropButton.Enabled = false;
                viewOptions.Enabled = false;
                factoryMemberComboBox.Enabled = false;
                showModelDataButton.Enabled = false;
                clearModelDataButton.Enabled = true;
                rowMergeButton.Enabled = false;

                bomTree.AllowDrop = false;
                bomTree.ClearNodes();
                // Any column sort is removed, so the previous view's sorting is not applied to the
                // rows loaded next.
                if (bomTree.SortedColumnCount > 0)
                    bomTree.clearSort(bomTree, null);

                bomTree.DestroyCustomization();
                ImportLayouts.Enabled = false;
                ExportLayouts.Enabled = false;

                // The tree was emptied above. ShowModelData gets the tab index and the previously
                // focused path for the reload.
                messageHandler.ShowModelData(tabControl1.SelectedIndex, curItemId);
            }
        }

        /// <summary>
        /// Undoes showModelData only when the tree is in model-data mode. It restores drop and node
        /// IDs, clears model data and selection in messageHandler, rebuilds with RefreshBOM(false),
        /// and re-enables toolbar buttons through updateBOMToolbarButtons.
        /// </summary>
        private void clearModelDataButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            if (bomTree.viewInShowModelData > 0)
            {
                bomTree.viewInShowModelData = 0;
                bomTree.AllowDrop = true;
                bomTree.ClearNodeIDs();

                messageHandler.ClearModelData();
                messageHandler.ClearSelection();
                RefreshBOM(false);
                updateBOMToolbarButtons();
            }
        }

        /// <summary>
        /// The editor is disabled while SetRowMerge uses the form's handle. The BOM is refreshed
        /// only when SetRowMerge returns true.
        /// </summary>
        private void rowMergeButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            disableBOMEditor();
            if (messageHandler.SetRowMerge(this.Handle))
                RefreshBOM(false);
            enableBOMEditor();
        }

        /// <summary>
        /// The mass-property calculation flag is set to true for this one RefreshBOM and set back
        /// to false right after. Other refreshes therefore run with it false.
        /// </summary>
        private void updateMassPropertiesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            messageHandler.UpdateMassProperties();
            messageHandler.SetCalculateMassProperties(true);
            RefreshBOM(false);
            messageHandler.SetCalculateMassProperties(false);
        }

        /// <summary>
        /// Applies per-cell styling from getCellStyle while bGetCustomNodeCellStyle is set.
        /// enableBOMView_ItemClick clears it during its tab reselection.
        /// </summary>
        private void getCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (bGetCustomNodeCellStyle)
            {
                TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
                DevExpress.Utils.AppearanceObject app = bomTree.getCellStyle(e.Column, e.Node);
                if (app != null)
                {
                    // An appearance named "bomNormal" changes only the font and leaves the rest of
                    // the default appearance. Any other named style is copied whole with Assign.
                    if (0 == app.Name.CompareTo("bomNormal"))
                        e.Appearance.Font = app.Font;
                    else
                        e.Appearance.Assign(app);
                }
            }
        }

        /// <summary>
        /// Cancelling the in-place editor means clicks in the unit popup tree select nodes and
        /// never edit them.
        /// </summary>
        private void bomUnitPopupTree_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Gives a value only for a leaf node that has a parent. Root and group nodes with children
        /// leave e.Value as the editor already had it.
        /// </summary>
        private void bomUnitPopupContainerEdit_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            if (bomUnitPopupTree.SelectedNode != null
               && (bomUnitPopupTree.SelectedNode != null)
               && (bomUnitPopupTree.SelectedNode.Parent != null)
               && (bomUnitPopupTree.SelectedNode.FirstNode == null))
            {
                e.Value = bomUnitPopupTree.SelectedNode.Text.ToString();
            }
        }

        /// <summary>
        /// Same as the unit popup: nodes in the parameter popup tree can be selected but never
        /// edited.
        /// </summary>
        private void bomParamPopupTree_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Uses the first selected node and returns its first-column value, under the same
        /// leaf-with-parent rule as the unit popup.
        /// </summary>
        private void bomParamPopupContainerEdit_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            if (bomParamPopupTree.Selection.Count > 0)
            {
                TreeListNode selectedNode = bomParamPopupTree.Selection[0];
                if (selectedNode != null
                   && (selectedNode.ParentNode != null)
                   && (selectedNode.Nodes.Count == 0))
                {
                    e.Value = selectedNode.GetValue(bomParamPopupTree.Columns[0]).ToString();
                }
            }
         }

        /// <summary>
        /// The drag image comes from the focused node's drop effect: -1 (no image) for
        /// DragDropEffects.None, otherwise image 1.
        /// </summary>
        private void calcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            TreeListBlockSelector bomTree = sender as TreeListBlockSelector;
            DragDropEffects dropEffects = bomTree.GetDragDropEffect(bomTree.NodeWithFocus);
            if (dropEffects == DragDropEffects.None)
            {
                e.ImageIndex = -1;
            }
            else
            {
                e.ImageIndex = 1;
            }
        }

        /// <summary>
        /// User-type popups are suppressed. Other tree menus get a clear-sort item, an
        /// add-custom-property item when over a column header, and changes to the built-in
        /// customization and best-fit items.
        /// </summary>
        private void showTreeListMenu(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            if (e.Menu.MenuType == TreeListMenuType.User)
            {                
                e.Allow = false;
            }
            else
            {
                TreeListBlockSelector bomTree = sender as TreeListBlockSelector;
                // Marks the tree as being inside this menu handler through its own flag set.
                bomTree.SetFlag(TreeListBlockSelector.flags.inShowTreeListMenu);
                
                TreeListMenu theMenu = e.Menu;
                string txt = LoadStringFromResource(11);
                // The item runs the tree's own clearSort handler.
                theMenu.Items.Add(new DXMenuItem(txt, new System.EventHandler(bomTree.clearSort)));

                TreeListHitInfo hitInfo = bomTree.CalcHitInfo(e.Point);
                if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Column)
                {
                    txt = LoadStringFromResource(12);
                    int indx = theMenu.Items.Add(new DXMenuItem(txt, new System.EventHandler(addCustomIProperty)));
                    // Columns tagged "0", and trees in model-data mode, get a disabled item.
                    // Otherwise the column's field name is stored for addCustomIProperty. A
                    // disabled item never changes the stored name.
                    if (hitInfo.Column.Tag.ToString() == "0" || bomTree.viewInShowModelData > 0)
                    {
                        theMenu.Items[indx].Enabled = false;
                    }
                    else
                    {
                        this.customIPropColFieldName = hitInfo.Column.FieldName;
                    }
                }


                // Built-in items are found by their TreeListStringId tag, not by position. Column
                // customization is offered only in normal mode.
                int itemIndex = MenuItemIndexFromTagId(theMenu, TreeListStringId.MenuColumnColumnCustomization);
                if (itemIndex != -1)
                {
                    theMenu.Items[itemIndex].Enabled = (bomTree.viewInShowModelData == 0);
                }

                // The built-in best-fit-all item is hidden, and a check item showing
                // bestFitAllColumns is inserted at its index, starting a new group. The insert
                // moves the hidden item down one place, so MenuColumnBestFit is looked up again
                // rather than found from an old index.
                itemIndex = MenuItemIndexFromTagId(theMenu, TreeListStringId.MenuColumnBestFitAllColumns);
                if (itemIndex != -1)
                {
                    theMenu.Items[itemIndex].Enabled = false;
                    theMenu.Items[itemIndex].Visible = false;

                    txt = LoadStringFromResource(4);
                    theMenu.Items.Insert(itemIndex, new DXMenuCheckItem(txt, bestFitAllColumns, null, new System.EventHandler(bestFitAllColumnsHandler)));
                    theMenu.Items[itemIndex].BeginGroup = true;

                    itemIndex = MenuItemIndexFromTagId(theMenu, TreeListStringId.MenuColumnBestFit);
                    // While best-fit-all is on, single-column best fit is disabled. The handlers
                    // for expand, collapse, node expansion and tab change fit the whole tree
                    // themselves.
                    if (bestFitAllColumns && itemIndex != -1)
                    {
                        theMenu.Items[itemIndex].Enabled = false;
                    }
                }

            }
        }

        /// <summary>
        /// Linear search that returns the index of the first item whose Tag is a TreeListStringId
        /// equal to tagId, or -1 when no such item exists. Items with other tags or a null tag are
        /// skipped.
        /// </summary>
        private int MenuItemIndexFromTagId(TreeListMenu theMenu, TreeListStringId tagId)
        {
            for (int i = 0; i < theMenu.Items.Count; i++)
            {
                if (theMenu.Items[i].Tag is TreeListStringId
                    && ((TreeListStringId)theMenu.Items[i].Tag == tagId))
                {
                   return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The check item only flips the flag. It takes effect at the next fit done by the expand,
        /// collapse, node-change and tab handlers.
        /// </summary>
        private void bestFitAllColumnsHandler(object sender, System.EventArgs e)
        {
            bestFitAllColumns = !bestFitAllColumns;
        }

        /// <summary>
        /// Gives the scheme index passed to messageHandler: the selected tab in normal mode, 0
        /// while showing model data. For example, tab 2 in model-data mode has viewInShowModelData
        /// 2, so this returns 0.
        /// </summary>
        public int getSchemeIdIndex()
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            if (bomTree.viewInShowModelData <= 0)
                return tabControl1.SelectedIndex;
            else
                return 0;
        }

        /// <summary>
        /// Reads the name from the BomItemCookie in node.Tag. A node whose Tag is not a cookie
        /// makes the member access throw NullReferenceException.
        /// </summary>
        private string getComponentName(TreeListNode node)
        {
            BomItemCookie bomItemCookie = node.Tag as BomItemCookie;
            return bomItemCookie.ComponentName;
        }

        private string getComponentParentName(TreeListNode node)
        {
            BomItemCookie bomItemCookie = node.Tag as BomItemCookie;
            return bomItemCookie.ComponentParentName;
        }

        /// <summary>
        /// Draws the tooltip text itself, inset 3 pixels from the left edge. Setting Handled stops
        /// the default drawing.
        /// </summary>
        private void bomToolTipController_CustomDraw(object sender, ToolTipControllerCustomDrawEventArgs e)
        {
            Rectangle stringRect = new Rectangle(e.Bounds.Left + 3, e.Bounds.Top, e.Bounds.Width - 3, e.Bounds.Height);
            e.ShowInfo.Appearance.DrawString(e.Cache, e.ShowInfo.ToolTip, stringRect);
            e.Handled = true;
        }

        /// <summary>
        /// Shows tooltips only for the tree of the active tab. Over a cell, the text depends on the
        /// appearance name from getCellStyle, and each error style and its ReadOnly variant share
        /// one text. The finally block always assigns e.Info, so info left null (no tooltip) is
        /// also set when an exception is raised.
        /// </summary>
        private void bomToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControlInfo info = null;
            try
            {
                TreeListBlockSelector bomTree = e.SelectedControl as TreeListBlockSelector;
                TreeListBlockSelector bomTreeWithCells = GetView(tabControl1.SelectedIndex);
                if (bomTree != null
                    && (bomTree == bomTreeWithCells))
                {
                    TreeListHitInfo hitInfo = bomTree.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                    {
                        AppearanceObject app = bomTree.getCellStyle(hitInfo.Column, hitInfo.Node);
                        if (app != null)
                        {
                            string text = null;
                            if (0 == app.Name.ToString().CompareTo("bomReadOnly"))
                            {
                                text = GBClassLib.Properties.Resources.ReadOnlyString;
                                // Read-only tooltips add the component name in parentheses, except
                                // on nodes whose SelectImageIndex equals ItemTypeStart + 1.
                                if (hitInfo.Node.SelectImageIndex != ItemTypeStart + 1)
                                {
                                    text += " (";
                                    text += getComponentName(hitInfo.Node);
                                    text += ")";
                                }

                            }
                            else if (0 == app.Name.ToString().CompareTo("bomUnitError") ||
                                     0 == app.Name.ToString().CompareTo("bomUnitErrorReadOnly"))
                            {
                                text = GBClassLib.Properties.Resources.BomUnitError;
                            }
                            else if (0 == app.Name.ToString().CompareTo("bomMemberError") ||
                                     0 == app.Name.ToString().CompareTo("bomMemberErrorReadOnly"))
                            {
                                text = GBClassLib.Properties.Resources.BomMemberError;
                            }
                            else if (0 == app.Name.ToString().CompareTo("bomVaries") ||
                                     0 == app.Name.ToString().CompareTo("bomVariesReadOnly"))
                            {
                                text = GBClassLib.Properties.Resources.BomVaries;
                            }
                            else if (0 == app.Name.ToString().CompareTo("bomUnitTypeError") ||
                                     0 == app.Name.ToString().CompareTo("bomUnitTypeErrorReadOnly"))
                            {
                                text = GBClassLib.Properties.Resources.BomUnitTypeError;
                            }
                            else if (0 == app.Name.ToString().CompareTo("massPropsUnavailableReadOnly"))
                            {
                                text = GBClassLib.Properties.Resources.MassPropsUnavailable;
                            }

                            // Appearance names not listed above leave text null, and no tooltip is
                            // shown.
                            if (text != null)
                                info = new ToolTipControlInfo(hitInfo.Node, text);
                        }
                    }
                    else if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.StateImage
                        || hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.SelectImage)
                    {
                        string text = "";
                        // Nodes with state image 0 show resource string 13 and the parent
                        // component name in parentheses. All other nodes show their own component
                        // name.
                        if (hitInfo.Node.StateImageIndex == 0)
                        {
                            text += LoadStringFromResource(13);
                            text += "(";
                            text += getComponentParentName(hitInfo.Node);
                            text += ")";
                        }
                        else
                        {
                            text += getComponentName(hitInfo.Node);
                        }

                        info = new ToolTipControlInfo(hitInfo.Node, text);
                    }
                }
            }
            finally
            {
                e.Info = info;
            }
        }

        /// <summary>
        /// The path is resolved through getSchemeIdIndex, so in model-data mode the component is
        /// opened under scheme 0.
        /// </summary>
        private void rhcmOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            int[] path = bomTree.ItemToPath(bomTree.NodeWithFocus);
            messageHandler.OpenComponent(getSchemeIdIndex(), path);
        }

        /// <summary>
        /// Renumbers through the tree's doRenumber, the same call iccmRenumber_ItemClick makes.
        /// </summary>
        private void rhcmRenumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.doRenumber();
        }

        /// <summary>
        /// m_bSuspendBestFit is raised only around the bulk expansion. When best fit is on, the
        /// whole tree is fitted once after it.
        /// </summary>
        private void rhcmExpandAllChildren_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_bSuspendBestFit = true;
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.expandSelectedChildren();
            m_bSuspendBestFit = false;

            if (bestFitAllColumns)
                bomTree.BestFitColumns(false);
        }

        /// <summary>
        /// CollapseAll collapses the entire tree, not only the selection, and is followed by one
        /// optional best fit.
        /// </summary>
        private void rhcmCollapseAllChildren_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_bSuspendBestFit = true;
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.CollapseAll();
            m_bSuspendBestFit = false;

            if (bestFitAllColumns)
                bomTree.BestFitColumns(false);
        }

        private void rhcmCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.CopyToClipboard();
        }

        private void rhcmPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.PasteCells();
        }

        private void rhcmCapitalize_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.CapitalizeCells();
        }

        private void rhcmFind_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.Find();
        }

        private void rhcmReplace_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.Replace();
        }

        /// <summary>
        /// AfterCellValueChanged runs only when CalculateSelectedQties returns true. The
        /// static-quantity handler below follows the same rule.
        /// </summary>
        private void qecmCalculateQuantity_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            if (bomTree.CalculateSelectedQties() == true)
                AfterCellValueChanged(bomTree);
        }

        private void qecmStaticQuantity_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            if (bomTree.StaticSelectedQties() == true)
                AfterCellValueChanged(bomTree);
        }

        /// <summary>
        /// When the button is down, enables the BOM view of the current tab (argument 1). The same
        /// tab index is assigned again with cell styling switched off, and then the toolbar and the
        /// active tree's selection are rebuilt.
        /// </summary>
        private void enableBOMView_ItemClick(object sender, ItemClickEventArgs e)
        {
            int selectedTab = tabControl1.SelectedIndex;
            if (enableBOMView.Down)
                messageHandler.EnableBOMView(tabControl1.SelectedIndex, 1);

            bGetCustomNodeCellStyle = false;
            tabControl1.SelectedIndex = selectedTab;
            bGetCustomNodeCellStyle = true;

            updateBOMToolbarButtons();
            TreeListBlockSelector newTreeList = GetView(tabControl1.SelectedIndex);
            newTreeList.BuildSelection();
        }

        private void disableBOMView_ItemClick(object sender, ItemClickEventArgs e)
        {
			// Acts only when the button is down, and asks CanBOMViewBeDisabled with the form's
			// handle while the editor is disabled.
			if (disableBOMView.Down)
			{
                disableBOMEditor();
                bool bDisablingCanceled = messageHandler.CanBOMViewBeDisabled( this.Handle );
                // A true result leads to disabling the view (argument 0), clearing the selection
                // and assigning the same tab index again.
                if (bDisablingCanceled)
                {
                    int selectedTab = tabControl1.SelectedIndex;
                    messageHandler.EnableBOMView(tabControl1.SelectedIndex, 0);
                    messageHandler.ClearSelection();
                    tabControl1.SelectedIndex = selectedTab;
                }
                enableBOMEditor();
			}
			
            // Toolbar buttons are refreshed whether or not the button was down.
            updateBOMToolbarButtons();
        }

        /// <summary>
        /// The editor is disabled while UpdateViewProperties uses the form's handle. The tab index
        /// saved before the call is assigned back after it.
        /// </summary>
        private void viewProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            disableBOMEditor();
            int selectedTab = tabControl1.SelectedIndex;

            messageHandler.UpdateViewProperties(tabControl1.SelectedIndex, this.Handle);
            
            tabControl1.SelectedIndex = selectedTab;

            enableBOMEditor();
        }

        private void iccmRenumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.doRenumber();
        }

        private void iccmLock_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.lockSelectedItems();
        }

        /// <summary>
        /// Gives the active tree focus once the form is first shown.
        /// </summary>
        private void GlobalBOM_Shown(object sender, EventArgs e)
        {
            TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
            bomTree.Focus();            
        }

        /// <summary>
        /// Columns tagged "2" to "5" are compared numerically by CompareNumericCustomIProperty.
        /// Other columns use CompareValues by field name, with quantity-related columns mapped to
        /// "Item Quantity" or "Total Quantity". If either value is null, e.Result is left
        /// untouched.
        /// </summary>
        private void compareNodeValues(object sender, DevExpress.XtraTreeList.CompareNodeValuesEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (e.Column.Tag.ToString() == "2" || e.Column.Tag.ToString() == "3"
                                        || e.Column.Tag.ToString() == "4" || e.Column.Tag.ToString() == "5")
            {
                if (e.NodeValue1 != null && e.NodeValue2 != null)
                {
                    e.Result = messageHandler.CompareNumericCustomIProperty(e.NodeValue1.ToString(), e.NodeValue2.ToString());
                }
            }
            else
            {
                if (e.NodeValue1 != null && e.NodeValue2 != null)
                {
                    string fieldName = e.Column.FieldName;
                    if (BOMTreeTools.relatedColumnName(e.Column, "Item Quantity"))
                        fieldName = "Item Quantity";
                    else if (BOMTreeTools.relatedColumnName(e.Column, "Total Quantity"))
                        fieldName = "Total Quantity";
                    e.Result = messageHandler.CompareValues(e.NodeValue1.ToString(), e.NodeValue2.ToString(), fieldName);
                }
            }

            if (e.Result == 0)
            {
                // Only the last sorted column breaks ties by item order (SortIndex is zero-based).
                // For example, order1 3 and order2 5 give -1 when ascending and 1 when descending.
                if (e.Column.SortIndex == tree.SortedColumnCount - 1)
                {
                    // General sorting is the same, sort using item order
                    int order1 = (e.Node1 != null) ? BOMTreeTools.getItemOrder(e.Node1) : 0;
                    // A null node counts as item order 0.
                    int order2 = (e.Node2 != null) ? BOMTreeTools.getItemOrder(e.Node2) : 0;
                    if (order1 < order2)
                        e.Result = e.SortOrder == SortOrder.Ascending ? -1 : 1;
                    else if (order1 > order2)
                        e.Result = e.SortOrder == SortOrder.Descending ? -1 : 1;
                }
            }
        }

        /// <summary>
        /// Handles only expand and collapse, and not during a view update. The new state (1
        /// expanded, 0 collapsed) is recorded through setItemState under the current scheme index.
        /// </summary>
        private void nodeChanged(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType == NodeChangeTypeEnum.Expanded)
            {
                if (bInUpdateView)
                    return;

                TreeListBlockSelector bomTree = sender as TreeListBlockSelector;
                uint state = e.Node.Expanded ? 1u : 0u;

                setItemState(bomTree, e.Node, getSchemeIdIndex(), 1u, state);
                if (bestFitAllColumns)
                    bomTree.BestFitColumns(false);
            }   
       }

        /// <summary>
        /// Loads a node's children just before it expands.
        /// </summary>
        private void BeforeNodeExpand(object sender, BeforeExpandEventArgs e)
        {
            PopulateSubnodes(e.Node);
        }

        /// <summary>
        /// Loads children once. A node that already has children returns at once. Outside a view
        /// update it uses the selected tab and wraps the load in Begin/EndUnboundLoad, then resets
        /// currentBOMView to -1. During an update it reuses the caller's currentBOMView and open
        /// load.
        /// </summary>
        public void PopulateSubnodes(TreeListNode node)
        {
            if (node != null)
            {
                // Have we already loaded the children of this node?
                if (node.Nodes.Count > 0)
                    return;

                bool bLoadView = !bInUpdateView;
                if (bLoadView)
                    this.currentBOMView = tabControl1.SelectedIndex;

                // currentParentNode is set only while ExpandItem runs and cleared right after.
                this.currentParentNode = node;

                TreeListBlockSelector bomTree = GetView(currentBOMView);
                if (bLoadView)
                    bomTree.BeginUnboundLoad();

                int[] path = bomTree.ItemToPathFull(node);
                BomItemCookie cookie = node.Tag as BomItemCookie;
                bool hasRow = false;
                // hasRow is true only in model-data mode for a node whose cookie's CellStates does
                // not contain "row".
                if (cookie != null
                    && bomTree.viewInShowModelData > 0
                    && !cookie.CellStates.Contains("row"))
                    hasRow = true;
                messageHandler.ExpandItem(currentBOMView, path, hasRow);

                this.currentParentNode = null;

                if (bLoadView)
                {
                    bomTree.EndUnboundLoad();
                    this.currentBOMView = -1;
                }
            }
        }
		
        private void doneButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After exporting layouts, focus goes back to the tree of the tab from getSelectedTab.
        /// ImportLayouts_Click does the same after importing.
        /// </summary>
        private void ExportLayouts_Click(object sender, EventArgs e)
        {
            messageHandler.ExportLayouts(this.Handle);
            TreeListBlockSelector bomTree = GetView(getSelectedTab());
            bomTree.Focus();
        }

        private void ImportLayouts_Click(object sender, EventArgs e)
        {
            messageHandler.ImportLayouts(this.Handle);
            TreeListBlockSelector bomTree = GetView(getSelectedTab());
            bomTree.Focus();
        }

        private void bomHelpButton_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "ADMMain_15_0.chm", "BOM_BOMEditor_Dialog.htm");
        }
        #endregion


        #region Tabbed Data Handler
        /// <summary>
        /// On a tab change, customization forms of all other tabs are closed. The first non-zero
        /// viewInShowModelData among them marks a tab left in model-data mode, and that tree is
        /// reset to normal.
        /// </summary>
        private void selectedIndexChanged(object sender, EventArgs e)
        {
            TabControl currentTabSelection = sender as TabControl;
            if (currentTabSelection.SelectedIndex >= 0)
            {
                int currentTabPage = 0;
                for (int i = 0; i < currentTabSelection.Controls.Count; i++)
                {
                    if (i != currentTabSelection.SelectedIndex)
                    {
                        TreeListBlockSelector otherTree = GetView(i);
                        if (currentTabPage == 0)
                        {
                            currentTabPage = otherTree.viewInShowModelData;
                        }
                        otherTree.DestroyCustomization();
                    }
                }

                int newTab = currentTabSelection.SelectedIndex;
                bool bShowingModelData = currentTabPage > 0;
                if (currentTabPage > 0)
                {
                    // The stored mode value is that tree's own tab index, so
                    // GetView(currentTabPage) returns the tree being reset.
                    TreeListBlockSelector modelDataTree = GetView(currentTabPage);
                    modelDataTree.ClearNodeIDs();
                    modelDataTree.viewInShowModelData = 0;
                }

                // For a factory BOM on tab 0, the combo is synced to the active factory member. If
                // no item matches, the last item is used: with 3 items and no match, iMember is 3
                // and iItem is 2.
                if (messageHandler.IsFactoryBOM())
                {
                    if (newTab == 0)
                    {
                        string factoryMember = string.Empty;
                        messageHandler.GetActiveFactoryMember(out factoryMember);
                        int iMember = 0;
                        foreach (ImageComboBoxItem item in repositoryItemImageComboBox1.Items)
                        {
                            if (factoryMember.CompareTo(item.Value.ToString()) == 0)
                                break;
                            iMember++;
                        }
                        int iItem = iMember < repositoryItemImageComboBox1.Items.Count ? iMember : repositoryItemImageComboBox1.Items.Count - 1;
                        ImageComboBoxItem comboItem = (ImageComboBoxItem)repositoryItemImageComboBox1.Items[iItem];
                        // If the combo already shows that member, its value is not changed and
                        // updateVisibleFactoryMember is called directly.
                        if (factoryMemberComboBox.EditValue.ToString().CompareTo(comboItem.Value.ToString()) != 0)
                        {
                            factoryMemberComboBox.EditValue = comboItem.Value;
                        }
                        else
                        {
                            updateVisibleFactoryMember();
                        }
                    }
                    else
                    {
                        updateVisibleFactoryMember();
                    }
                }

                TreeListBlockSelector bomTree = GetView(currentTabSelection.SelectedIndex);
                // Leaving model data forces a full RefreshBOM(false). Otherwise the tab is
                // refreshed only if it was marked, and the mark is then cleared.
                if (bShowingModelData)
                {
                    messageHandler.ClearModelData();
                    RefreshBOM(false);
                }
                else if (IsTabMarkedForRefresh(bomTree.getSchemeIdIndex()) == true)
                {
                    RefreshBOM(true);
                    MarkTabForRefresh(bomTree.getSchemeIdIndex(), false);
                }

                // After any refresh, the new tree is focused and fitted, its selection and editors
                // are rebuilt, cached nodes are cleared, and drop is allowed again (showModelData
                // turned it off).
                bomTree.Focus();
                TreeListBlockSelector.selectedIndexChanged(bomTree);
                if (bestFitAllColumns)
                    bomTree.BestFitColumns(false);
                bomTree.BuildSelection();
                bomTree.ClearCachedNodes();
                bomTree.UpdateCellEditors(bomTree.NodeWithFocus);
                bomTree.AllowDrop = true;
                updateBOMToolbarButtons();
            }
        }
        #endregion

        #region Main form function
        
        #region Mouse/Column/Image operations
        /// <summary>
        /// Skipped during a view update. The formula bar and focused-cell check run for any
        /// selected tab, but the renumber and model-data buttons are updated only for tabs above 0.
        /// </summary>
        public void selectionChanged(object sender, EventArgs e)
        {
            if (!bInUpdateView)
            {
                if (tabControl1.SelectedIndex >= 0)
                {
                    updateFormulabarEditbox();
                    TreeListBlockSelector bomTree = GetView(tabControl1.SelectedIndex);
                    bomTree.CheckFocusedCellInBlock();
                }
            }
            if (!bInUpdateView)
            {
                if (tabControl1.SelectedIndex > 0)
                {
                    updateRenumberButton();
                    updateShowClearModelDataButton();
                }
            }
        }

        /// <summary>
        /// Skipped during a view update. It marks the selected tab's layout as changed and reports
        /// the new VisibleIndex to messageHandler. Convert.ToInt32 requires the column Tag to be
        /// numeric text.
        /// </summary>
        private void columnChanged(object sender, ColumnChangedEventArgs e)
        {
            if (!bInUpdateView)
            {
                TreeListBlockSelector bomTree = sender as TreeListBlockSelector;
                m_layoutsChanged[tabControl1.SelectedIndex] = true;
                DevExpress.XtraTreeList.Columns.TreeListColumn col = e.Column;
                int oldVisibility = messageHandler.ChangeColumnVisibility(tabControl1.SelectedIndex, col.FieldName, col.VisibleIndex, Convert.ToInt32(col.Tag.ToString()));
                if (oldVisibility == 1)     // Is column being shown or hidden
                {
                    // Showing the Thumbnail column sets the row height to medThumbnailHeight, and
                    // hiding it sets -1.
                    if (col.FieldName == "Thumbnail")
                        bomTree.RowHeight = col.VisibleIndex >= 0 ? medThumbnailHeight : -1;
                    if (col.VisibleIndex >= 0
                       && col.FieldName != "Item Order")
                    {
                        // Newly shown columns other than "Item Order" have their cells filled
                        // through BeginInvoke. This posts the work to run after the current event
                        // returns.
                        PopulateColumnCellsDelegate populateColumnCells = new PopulateColumnCellsDelegate(PopulateColumnCells);
                        object[] args = new object[1];
                        args[0] = col;
                        BeginInvoke(populateColumnCells, args);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Signature matching PopulateColumnCells, so it can be queued with BeginInvoke from
        /// columnChanged.
        /// </summary>
        private delegate void PopulateColumnCellsDelegate(DevExpress.XtraTreeList.Columns.TreeListColumn col);

        #endregion
    }
}
