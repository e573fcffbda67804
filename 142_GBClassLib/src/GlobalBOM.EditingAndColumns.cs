/*
 * Hosts a bill-of-materials editor in a tab control where each tab page holds one
 * TreeListBlockSelector tree, and tab indices double as view or scheme indices for messageHandler
 * calls. Cell edits go through the tree's own handler and then trigger either a targeted
 * model-data update for rolled-up rows or a full refresh through messageHandler. Custom property
 * columns and factory-member quantity columns are rebuilt by removing columns, asking
 * messageHandler to add new ones, then repairing the shared visible-column list. That list must be
 * filled by initializeVisibleColumnList before these edits and emptied by clearVisibleColumnList
 * afterwards. Toolbar and context-menu enablement is recomputed from the selected tab, the focused
 * node and messageHandler queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;


namespace GBClassLib
{
    public partial class GlobalBOM : GBResizableForm
    {
        /// <summary>
        /// Returns the tree on tab nIndex, which must be the first control on that tab page; the
        /// cast throws if another control comes first. Every method here reaches its tree through
        /// this, so nIndex must be a valid tab index.
        /// </summary>
        private TreeListBlockSelector GetView(int nIndex)
        {
            return (TreeListBlockSelector)tabControl1.TabPages[nIndex].Controls[0];
        }

        private void GlobalBOM_Load(object sender, EventArgs e)
        {
            // Tells messageHandler that initialization is done before the localizers are replaced.
            messageHandler.BOMInitializationFinished();

            // Install XTraTreeList localizer
            defaultLocalizer = DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active;
            // TreeListLocalizer.Active is static, so the replacement affects every TreeList in the
            // process, not just this form; the previous localizer is kept in defaultLocalizer
            // first.
            DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active = new GlobalBOMLocalizer(LoadStringFromResource);

            // Install XTraBars localizer
            defaultBarLocalizer = DevExpress.XtraBars.Localization.BarLocalizer.Active;
            // Same pattern for XtraBars: the prior static localizer is held in defaultBarLocalizer
            // before the replacement is installed.
            DevExpress.XtraBars.Localization.BarLocalizer.Active = new GlobalBOMBarLocalizer(LoadStringFromResource);

            // Install XtraEditors localizer
            defaultEditorLocalizer = DevExpress.XtraEditors.Controls.Localizer.Active;
            // Unlike the other two, this editor localizer is built without the resource-string
            // loader.
            DevExpress.XtraEditors.Controls.Localizer.Active = new GlobalBOMEditorLocalizer();
        }

        /// <summary>
        /// Handle the CellValueChanged event for tree list controls.
        /// In the case of a change to note a user just entered, we
        /// need to check to see whether we need to insert a row.
        /// In the case of a rollup row (being displayed as such) and
        /// the rollup row has not been added yet, object create it here
        /// before setting the model data.
        /// </summary>
        private void cellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // bInAddOverride is a re-entry guard: any CellValueChanged raised while this one is
            // being processed is ignored.
            if ( !bInAddOverride ) 
            {
                bInAddOverride = true;

                // The edited tree is assumed to be the one on the selected tab, not taken from
                // sender.
                TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);

                Object val = e.Value;
                // A cleared date editor reports null; the value is replaced with DateTime.MinValue
                // so the tree's handler receives a date rather than null. The editor is identified
                // by its Properties.Name.
                if ( val == null && treeList.ActiveEditor != null  &&
                     treeList.ActiveEditor.Properties.Name == "bomDateEditor" )
                {
                    val = DateTime.MinValue;
                }

                // The tree's handler returns true when the edit needs follow-up work on rolled-up
                // rows or the display.
                bool bUpdateRollupColumn = treeList.cellValueChanged(e.Node, e.Column, val);
                if ( bUpdateRollupColumn )
                {
                    AfterCellValueChanged(treeList);
                }

                // Clearing the guard here re-enables handling of the next user edit.
                bInAddOverride = false;
            }
        }


        /// <summary>
        /// RefreshBOM at save time will look at row display types rolled-up/normal and filter settings.
        /// The model data has to be updated for those cells which are shown physically rolled up (opposed
        /// to the model data representation which can be normal for display rolled up).
        /// </summary>
        /// <param name="treeList">the treelist (BOM tree) to reflash</param>
        public void AfterCellValueChanged(TreeListBlockSelector treeList)
        {
            // When the tree is showing model data (viewInShowModelData above zero), only the
            // rolled-up rows are pushed to the model and the tree's node cache and editors are
            // refreshed in place; otherwise the whole view is reloaded through RefreshBOM without
            // tab-marking suppression.
            if ( treeList.viewInShowModelData > 0 )
            {
                // Must run before ClearCachedNodes so the cache is rebuilt from the updated model
                // rows.
                updateRolledRowModelData();
                treeList.ClearCachedNodes();
                treeList.UpdateCellEditors(treeList.NodeWithFocus);
            }
            else
            {
                RefreshBOM(false);
            }

            // Best fit runs after either update path so widths reflect the new content.
            if ( bestFitAllColumns ) 
            {
                treeList.BestFitColumns(false);
            }

            // Keeps the formula bar text in step with the changed cell.
            updateFormulabarEditbox();
		}



        /// <summary>
        /// this will update the rolled rows.
        /// </summary>
        private void updateRolledRowModelData()
        {

            // Get current row type so we can set the defaults.
            currentBOMView = tabControl1.SelectedIndex;
            // currentBOMView is set to the selected tab just above so later manager calls work on
            // the same view as this tree.
            TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);
            // Starts at the focused node and walks towards the root to find the nearest node,
            // itself included, whose cookie CellStates contain "row".
            TreeListNode startNode = treeList.NodeWithFocus;

            for ( ; startNode != null ; startNode = startNode.ParentNode )
            {
                BomItemCookie cookie = startNode.Tag as BomItemCookie;
                if ( cookie.CellStates.Contains("row") )
                    break;
            }

            // If no "row" ancestor is found, startNode is null after the loop and the scan covers
            // the tree's root nodes instead.
            TreeListNodes nodes = startNode != null ? startNode.Nodes : treeList.Nodes;
            // Only the first sibling processed passes true; after that the flag stays false for
            // the rest of the scan.
            bool bUpdateModelDataBOM = true;

            for ( int i = 0 ; i < nodes.Count ; i++ )
            {
                BomItemCookie cookie = nodes[i].Tag as BomItemCookie;
                // Siblings that are themselves "row" nodes are skipped; every other sibling and
                // its whole subtree is sent to the model.
                if ( !cookie.CellStates.Contains("row") )
                {

                    // Update the node and all child nodes
                    updateRolledRowModelDataHelper(nodes[i], bUpdateModelDataBOM);
                    // Example: siblings A(row), B, C give UpdateRow mode 0 for B and -1 for B's
                    // children and for all of C.
                    bUpdateModelDataBOM = false;

                }
            }
        }

        /// <summary>
        /// Depth-first walk that sends the node and then each descendant to
        /// messageHandler.UpdateRow by its path.
        /// </summary>
        private void updateRolledRowModelDataHelper(TreeListNode node, bool bUpdateModelDataBOM)
        {
            // Current node is use by manager calls
            currentNode = node;

            TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);
            int[] path = treeList.ItemToPath(node);

            // The fourth argument's mode is 0 for the first node of the whole update and -1 for
            // every other node.
            messageHandler.UpdateRow(getSchemeIdIndex(), path, bUpdateModelDataBOM ? 0 : -1, tabControl1.SelectedIndex);
            // bUpdateModelDataBOM is a by-value parameter, so clearing it only affects this node's
            // children; the caller clears its own copy.
            if ( bUpdateModelDataBOM )
                bUpdateModelDataBOM = false;

            if (node.HasChildren)
            {
                TreeListNodes children = node.Nodes;
                for (int i = 0; i < children.Count; i++)
                {
                    updateRolledRowModelDataHelper(children[i], bUpdateModelDataBOM);
                }
            }
        }

        /// <summary>
        /// Closes the form from the bar item.
        /// </summary>
        private void close_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void chooseColumns_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the TreeList's built-in column chooser for the tree on the selected tab.
            TreeList treeList = (TreeList)GetView(tabControl1.SelectedIndex);

            treeList.ColumnsCustomization();
        }

        /// <summary>
        /// Removes every column whose Tag text is not "0" from every tab's tree, keeping the shared
        /// visible-column list in step. The previous bInUpdateView value is saved and restored, so
        /// nested calls keep the outer setting.
        /// </summary>
        private void removeExistingCustomIPropColumns()
        {
            bool prevInUpdateView = bInUpdateView;
            bInUpdateView = true;

            ArrayList deletedColumns = new ArrayList();

            // The count comes from tabControl1.Controls, which is expected to match the number of
            // tab pages that GetView indexes.
            int count = tabControl1.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                TreeList treeList = (TreeList)GetView(i);
                TreeListColumnCollection columns = treeList.Columns;

                // Column removal happens inside BeginSort/EndSort so the tree does not re-sort
                // after each removal.
                treeList.BeginSort();
                deletedColumns.Clear();
                // Snapshots the current visible columns so removeVisibleColumns can later drop the
                // deleted ones and reindex the rest.
                initializeVisibleColumnList(columns);

                int j = 0;
                while (j < columns.Count)
                {
                    // Tag.ToString() throws if a column has no Tag, so every column is expected to
                    // carry one; "0" marks a column that stays.
                    if (columns[j].Tag.ToString() != "0")
                    {
                        deletedColumns.Add(columns[j]);

                        if (columns[j].SortOrder != SortOrder.None)
                        {
                            // Removing a column that is currently part of the sorted columns
                            // seems to be causing problems for the TreeList. As a workaround
                            // we explicitly unsort the column before removing it.
                            columns[j].SortOrder = SortOrder.None;
                        }

                        // j is not advanced after RemoveAt because the next column has shifted
                        // into slot j.
                        columns.RemoveAt(j);
                    }
                    else
                    {
                        ++j;
                    }
                }
                treeList.EndSort();

                // The visible-column list is repaired only when something was removed, but it is
                // cleared for every tab.
                if (deletedColumns.Count > 0)
                {
                    removeVisibleColumns(deletedColumns);
                    updateVisibleColumnIndices();
                    deletedColumns.Clear();
                }
                clearVisibleColumnList();
            }
            bInUpdateView = prevInUpdateView;
        }

        /// <summary>
        /// Asks messageHandler to add the custom columns to each tab's tree, fills every new
        /// visible custom column with node values, and marks each tab's layout as changed.
        /// </summary>
        private void addNewCustomIPropColumns()
        {
            // Saved so the originally selected tab can be reselected at the end.
            int currentTab = tabControl1.SelectedIndex;

            bool prevInUpdateView = bInUpdateView;
            bInUpdateView = true;
            for (int i = 0; i < tabControl1.Controls.Count; i++)
            {
                TreeListBlockSelector treeList = GetView(i);
                TreeListColumnCollection columns = treeList.Columns;

                // currentBOMView and columnIndex are shared fields set before the manager call;
                // columnIndex starts as the number of visible columns in this tree.
                currentBOMView = i;

                columnIndex = 0;
                for ( int j = 0 ; j < columns.Count ; j++ )
                {
                    if (columns[j].VisibleIndex >= 0)
                        columnIndex++;
                }

                // The manager adds the custom columns for view i; the loop below then finds them
                // by Tag and visibility.
                messageHandler.AddCustomIPropColumnsToBOM(i);

                // Only the root collection is passed; populateColumn is given each root node and
                // the column.
                TreeListNodes nodes = treeList.Nodes;
                for (int j = 0; j < columns.Count; j++)
                {
                    TreeListColumn col = columns[j];

                    if (col.Tag.ToString() != "0" && col.VisibleIndex >= 0)
                    {
                        // Populate column
                        treeList.BeginUnboundLoad();
                        for (int k = 0; k < nodes.Count; k++)
                        {
                            populateColumn(treeList, nodes[k], col);
                        }

                        treeList.EndUnboundLoad();

                        if ( bestFitAllColumns )
                        {
                            // m_bSuspendBestFit is raised only while this single column is
                            // best-fitted.
                            m_bSuspendBestFit = true;
                            col.BestFit();
                            m_bSuspendBestFit = false;
                        }
                    }
                }
                // The flag is set for every tab, whether or not custom columns were added to it.
                m_layoutsChanged[i] = true;
            }
            bInUpdateView = prevInUpdateView;

            // Don't know why but after the Create new IProp has been selected once or more the
            // ASS BOM will turn into that selected tab. The following resets to the selected tab.
            tabControl1.SelectedIndex = currentTab;
        }

        // The CustomIPropColumnDialog might prompt the user to make substantial changes to the
        // properties. So we remove all existing columns first. Then we add the columns as selected
        // by the user.
        private void createNewIProp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Fills the dialog with the visible custom columns of the selected tab only; the
            // chosen set is later applied to all tabs.
            TreeList treeList = (TreeList)GetView(tabControl1.SelectedIndex);
            customIPropColumnDialog.customIPropColumns.ClearNodes();

            for ( int i = 0 ; i < treeList.Columns.Count; i++ )
            {
                if ( treeList.Columns[i].Tag.ToString() != "0" && treeList.Columns[i].VisibleIndex >= 0)
                {
                    object[] row = new object[2];
                    string propname = treeList.Columns[i].Caption;
                    row[0] = propname;
                    // The dialog's own lookup is tried first; when it returns -1 the column's Tag
                    // is read as the type code instead.
                    int iproptype = customIPropColumnDialog.FindCustomIProp(propname);
                    if (iproptype == -1) // fallback
                    {
                        iproptype = Convert.ToInt32(treeList.Columns[i].Tag);
                    }

                    row[1] = iproptype;
                    // Type codes map to display names: 31 to resource 15, 64 to 16, 5 to 17, 11 to
                    // 18. Any other code is shown as resource 15, so an unknown type is presented
                    // as the same name as code 31.
                    switch (iproptype)
                    {
                        case 31: // text
                            row[1] = LoadStringFromResource(15);
                            break;
                        case 64: // numeric
                            row[1] = LoadStringFromResource(16);
                            break;
                        case 5: // yes/no
                            row[1] = LoadStringFromResource(17);
                            break;
                        case 11: // date/time
                            row[1] = LoadStringFromResource(18);
                            break;
                        default:
                            row[1] = LoadStringFromResource(15);
                            break;
                    }

                    // Each dialog row holds the property caption and its type name; null means no
                    // parent, so rows are added at the top level.
                    customIPropColumnDialog.customIPropColumns.AppendNode(row, null);
                }
            }

            // Set up by the dialog before it is shown.
            customIPropColumnDialog.InsertClickTarget();

            if ( customIPropColumnDialog.ShowDialog (this) == DialogResult.OK )
            {
                // Everything is rebuilt from the dialog: all custom columns leave every tab first,
                // and the manager's custom-column cache is cleared before the new set is
                // registered.
                removeExistingCustomIPropColumns();

                messageHandler.ClearCustomIPropColumnsCache();
                TreeList colTreeList = customIPropColumnDialog.customIPropColumns;
                int myTag;
                // The loop stops one short of the node count, so the dialog's last node is never
                // turned into a column.
                for (int i = 0; i < colTreeList.Nodes.Count - 1; i++)
                {
                    string newPropName = colTreeList.Nodes[i].GetValue(colTreeList.Columns[0]).ToString();
                    // Rows with an empty property name are ignored.
                    if (newPropName != "")
                    {
                        string typename = colTreeList.Nodes[i].GetValue(colTreeList.Columns[1]).ToString();
                        int type = 31; // Default type
                        // The type name is matched back to its code, the reverse of the mapping
                        // above; a name matching none of the four resources skips the row through
                        // continue, so it is never registered.
                        if (typename == LoadStringFromResource(15))
                        {
                            type = 31;
                        }
                        else if (typename == LoadStringFromResource(16))
                        {
                            type = 64;
                        }
                        else if (typename == LoadStringFromResource(17))
                        {
                            type = 5;
                        }
                        else if (typename == LoadStringFromResource(18))
                        {
                            type = 11;
                        }
                        else
                        {
                            continue;
                        }

                        // The node's Tag is passed to the manager as an integer; Convert.ToInt32
                        // throws if it cannot be converted.
                        myTag = Convert.ToInt32(colTreeList.Nodes[i].Tag);

                        messageHandler.AddCustomIPropColumn(newPropName, myTag, type, -1, 1 );
                    }
                }
                // Columns are created in every tab only after all selected properties have been
                // registered.
                addNewCustomIPropColumns();
            }
        }

        private void updateBOMToolbarButtons()
        {
            // Export and notebook insert are enabled when either view 1 or view 2 is enabled,
            // whichever tab is selected.
            bool enableSort = messageHandler.IsBOMViewEnabled(1)
                           || messageHandler.IsBOMViewEnabled(2);
            exportBOMData.Enabled = enableSort;
            insertBOMInNotebook.Enabled = enableSort;
            updateSortButton();
            updateRenumberButton();
            chooseColumnsButton.Enabled = true;
            createIPropButton.Enabled = true;
            updateViewOptionsButtons();
            // The factory member combo only applies on tabs above 0 and when messageHandler
            // reports a factory BOM.
            factoryMemberComboBox.Enabled =    tabControl1.SelectedIndex > 0
                                            && messageHandler.IsFactoryBOM();
            updateShowClearModelDataButton();
            rowMergeButton.Enabled = true;
            ExportLayouts.Enabled = true;
            ImportLayouts.Enabled = true;

            updateFormulabarEditbox();
        }

        private void updateSortButton()
        {
            bool canEnable = false;
            // Tab 0 never allows sorting; other tabs allow it only when their tree has at least
            // one root node.
            if (tabControl1.SelectedIndex > 0)
            { 
                TreeList currentView = GetView(tabControl1.SelectedIndex);
                canEnable = (currentView.Nodes.Count > 0);
            }
            this.sortButton.Enabled = canEnable;
        }

        public void updateOpenButton(bool bRowDisabled)
        {
            // A modal form or a disabled row turns Open off without asking the manager.
            if ( m_bModal || bRowDisabled )
            {
                this.rhcmOpen.Enabled = false;
                return;            
            }

            bool canOpenDoc = false;
            TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);
            // Open is offered only for a single selected node and only when messageHandler says
            // the focused node's component can be opened.
            if ( treeList.SelectedNodesCount == 1 )
            {
                int[] path = treeList.ItemToPath( treeList.NodeWithFocus );
                canOpenDoc = messageHandler.CanOpenComponent ( getSchemeIdIndex() , path );
            }

            rhcmOpen.Enabled = canOpenDoc;
        }

        public void updateRenumberButton()
        {
            TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);
            // One result from the tree drives the toolbar button and both context-menu Renumber
            // items.
            bool canRenumber = treeList.canRenumber();
            this.renumberButton.Enabled = canRenumber;
            this.rhcmRenumber.Enabled = canRenumber;
            this.iccmRenumber.Enabled = canRenumber;
        }

        public void updateViewOptionsButtons()
        {
            
            // Tab 0 is treated as having no view options; any higher tab enables them.
            bool activeIndex = tabControl1.SelectedIndex > 0;
			
			
            if (activeIndex)
            {
                // The two toggle buttons act as a pair: exactly one is down on tabs above 0,
                // matching messageHandler's enabled state for that tab's view. viewProperties
                // stays enabled in both cases.
                if ( messageHandler.IsBOMViewEnabled(tabControl1.SelectedIndex) )
                {

                    disableBOMView.Down = false;
                    enableBOMView.Down = true;
                    viewProperties.Enabled = true;
                }
                else
                {
                    disableBOMView.Down = true;
                    enableBOMView.Down = false;
                    viewProperties.Enabled = true;
                }
            }
            else
            {
                // On tab 0 neither toggle is down and both toggles, the properties item and the
                // options item are disabled.
                disableBOMView.Down = false;
                enableBOMView.Down = false;
                viewProperties.Enabled = false;
            }
            this.viewOptions.Enabled = activeIndex;
            this.enableBOMView.Enabled = activeIndex;
            this.disableBOMView.Enabled = activeIndex;
        }

        private void updateShowClearModelDataButton()
        {
            TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);

            // The buttons are recomputed only while the tree is not showing model data; otherwise
            // they keep their current state.
            if ( treeList.viewInShowModelData == 0 )
            {
                bool canShow = false;
                if ( tabControl1.SelectedIndex > 0 && treeList.SelectedNodesCount == 1 )
                {
                    TreeListNode currentNode = treeList.NodeWithFocus;
                    int [] path = treeList.ItemToPath( currentNode );
                    // messageHandler returns an int and only 1 enables Show; a single selected
                    // node on a tab above 0 is also required.
                    canShow = messageHandler.CanEnableShowModelData ( tabControl1.SelectedIndex, path) == 1;
                }

                showModelDataButton.Enabled = canShow;
                clearModelDataButton.Enabled = false; // currently active so can't clear
            }

        }

        // must update the tag cookies for the various nodes to 
        // reflect a change in the item state (currently this is
		// just an expand/contract change.
        // Note that the nodes in the cookies are the 'current'
        // cookies.  So there must be no change of view mode while
        // in this dialog.
        public void setItemState(TreeListBlockSelector theTree, TreeListNode theItem, int schemeIdIndex, uint expand, uint state)
        {
            // An empty path, such as a node the tree cannot map, is skipped without calling the
            // manager.
            int[] path = theTree.ItemToPath(theItem);
            if (path.Length > 0)
            {
                try
                {
                    // Any exception from the manager is caught and written to the console, so the
                    // tree keeps working if the state update fails.
                    messageHandler.SetItemState(schemeIdIndex, path, expand, state);
                }
                catch (NullReferenceException ex)
                {
                    Console.WriteLine("{0} Caught exception #1.", ex);
                }
                catch
                {
                    Console.WriteLine("Caught exception #2.");
                }
            }
        }

        /*---------------------------------------------------------
         * return 1 on success, else return 0 on error.
        ---------------------------------------------------------*/
        public int saveItemSelectedState(int nView)
        {
            // Delegates to the tree; the method returns 1 even when the tree's save did nothing.
            TreeListBlockSelector theTree = GetView(nView);
            theTree.saveItemSelectedState();

            return 1;
        }

        public int setCurrentItem(int view, int[] path, int pathLen)
        {
            // Switches currentBOMView to the requested view, so later calls that read it use this
            // view.
            if (view != currentBOMView)
            {
                currentBOMView = view;
            }
            // Starts the path walk at the tree's root nodes with the first path element.
            return setCurrentItem(null, path, 0, pathLen);
        }

        /// <summary>
        /// Walks down one level per path element, matching each element against the cookie ItemId
        /// of the nodes at that level. On a full match it stores the node in currentNode and
        /// returns 1; if any level has no match it returns 0 and leaves currentNode unchanged.
        /// Example: path {7,3} with pathLen 2 finds ItemId 7 among the roots, then ItemId 3 among
        /// its children.
        /// </summary>
        private int setCurrentItem(TreeListNode parentNode, int[] path, int pathIndex, int pathLen)
        {
            TreeList theTree = (TreeList)GetView(currentBOMView);
            TreeListNodes nodes = parentNode == null ? theTree.Nodes : parentNode.Nodes;

            if (nodes != null && nodes.Count > 0)
            {
                int count = nodes.Count;
                for (int i = 0 ; i < count ; i++)
                {
                    BomItemCookie cookie = nodes[i].Tag as BomItemCookie;
                    // The first sibling whose ItemId matches is taken; later siblings with the
                    // same id are not tried if the walk fails below it.
                    if ( cookie.ItemId == path[pathIndex] )
                    {
                        pathIndex++;
                        if ( pathIndex == pathLen )
                        {
                            currentNode = nodes[i];
                            return 1;
                        }
                        else
                        {
                            return setCurrentItem ( nodes[i], path , pathIndex , pathLen );
                        }
                    }
                }
            }
            return 0;
        }

        // refresh the BOM display so as to recalculate quantities and part locations
        public void RefreshBOM(bool bSuspendTabMarking)
        {
            // Tab marking is suppressed only when asked, but the flag is always cleared after the
            // refresh.
            if (bSuspendTabMarking)
                m_bSuspendTabMarking = true;

			int saveTabIndex = tabControl1.SelectedIndex;

            TreeListBlockSelector treeList = (TreeListBlockSelector) GetView(tabControl1.SelectedIndex);
            // The wait cursor is shown on the tree while messageHandler reloads the view data for
            // the tree's scheme index.
            treeList.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            messageHandler.RefreshViewData(treeList.getSchemeIdIndex());

			treeList.Cursor = System.Windows.Forms.Cursors.Default;

            m_bSuspendTabMarking = false;

			// Reselects the tab that was active before the refresh and reapplies the factory
			// member filter to its columns.
			tabControl1.SelectedIndex = saveTabIndex;
			updateVisibleFactoryMember();
            // An empty tree on a tab above 0 needs its sort and renumber buttons rechecked, since
            // there is nothing to sort or renumber.
            if (tabControl1.SelectedIndex > 0 && treeList.Nodes.Count == 0)
            {
                updateSortButton();
                updateRenumberButton();
            }
		}

        /// <summary>
        /// Returns 1 if the view's tree holds any factory-member quantity column and 0 otherwise; a
        /// negative viewIndex means the selected tab.
        /// </summary>
        public int hasFactoryMemberColumn(int viewIndex)
        {
            bool memberFound = false;
            int viewSelected = viewIndex >= 0 ? viewIndex : tabControl1.SelectedIndex;

            TreeList theTree = GetView(viewSelected);
            TreeListColumnCollection cols = theTree.Columns;
            foreach (TreeListColumn scol in cols)
            {
                if (isFactoryMemberColumn(scol))
                {
                    memberFound = true;
                    break;
                }
            }
            return memberFound ? 1 : 0; // returns 1 if a factory member column is present else returns 0

        }

        /// <summary>
        /// A column counts as a factory-member column when BOMTreeTools.relatedColumnName ties it
        /// to "Item Quantity" or "Total Quantity" but its FieldName differs from those exact names.
        /// The standard columns themselves therefore return false.
        /// </summary>
        private bool isFactoryMemberColumn(TreeListColumn scol)
        {
            string fieldName = scol.FieldName;
            bool isOfInterest = false;
            if ( BOMTreeTools.relatedColumnName(scol, "Item Quantity") && fieldName.CompareTo("Item Quantity") != 0)
            {
                isOfInterest = true; // localized compare was true
            }

            if (!isOfInterest && BOMTreeTools.relatedColumnName(scol, "Total Quantity") && fieldName.CompareTo("Total Quantity") != 0)
            {
                isOfInterest = true; // localized compare was true
            }
            return isOfInterest;
        }

        /// <summary>
        /// Returns true when the column's FieldName contains memberName anywhere; an empty member
        /// name always returns false. The local notOfInterest holds the match result despite its
        /// name.
        /// </summary>
        private bool isColumnForFactoryMember(TreeListColumn scol, string memberName)
        {
            bool notOfInterest = false;

            if (memberName.Length == 0)
                return false;

            int index = scol.FieldName.IndexOf(memberName);
            if (index < 0)
            {
                notOfInterest = false;
            }
            else
            {
                notOfInterest = true;
            }
            return notOfInterest;
        }

        /// <summary>
        /// Replaces the standard Item and Total Quantity columns of a view with per-member columns
        /// added by messageHandler at the positions of the standard ones. It returns false without
        /// changes when the BOM is not a factory BOM.
        /// </summary>
        public bool RestoreFactoryMemberColumns(int viewIndex)
        {
            if ( messageHandler.IsFactoryBOM() == false )
                return false;

            m_removedVisibleColumnList.Clear();
            TreeList theTree = GetView(viewIndex);
            TreeListColumnCollection cols = theTree.Columns;
            // The visible-column snapshot must exist before hasVisibleRelatedColumn looks up
            // positions and before removals are recorded.
            initializeVisibleColumnList(cols);
            debugVisibleColumnList("RestoreFactoryMemberColumns - VisibleColumns", "fixPersisted_Start");

            int posForItemQty = -1;
            int posForTotalQty = -1;
            bool wasQtyVisible = false;
            bool wasTotQtyVisible = false;

            // Fills in the position and flag for each standard column through the ref arguments;
            // both positions start at -1 and are passed unchanged to the manager.
            hasVisibleRelatedColumn("Item Quantity", ref posForItemQty, ref wasQtyVisible);
            hasVisibleRelatedColumn("Total Quantity", ref posForTotalQty, ref wasTotQtyVisible);
            debugVisibleColumnList("RestoreFactoryMemberColumns - VisibleColumns", "fixPersisted_PostSwap");

            bool prevInUpdateView = bInUpdateView;
            bInUpdateView = true;


            // Add new columns, last argument is the ViewIndex to set the flag to
            messageHandler.AddAssmFactoryMemberColumns(viewIndex, posForItemQty, posForTotalQty);

            // Sort visibleColumnList (ascending) to make sure we're able to update all Index values when removing columns.
            System.Collections.IComparer columnComparer = new columnVisiblePositionComparer();
            m_visibleColumnList.Sort(columnComparer);
            // At most two columns, one of each standard name, are removed; the loop ends once both
            // are gone.
            int numstd = 2;
            for (int i = 0, len = cols.Count; i < len && numstd > 0; ++i)
            {
                TreeListColumn col = cols[i];
                bool bMove = false;
                // Only columns whose FieldName is exactly the standard name are removed here, the
                // opposite of the isFactoryMemberColumn test.
                if (BOMTreeTools.relatedColumnName(col, "Item Quantity") && col.FieldName.CompareTo("Item Quantity") == 0)
                {
                    bMove = true; // localized compare was true
                }

                if (!bMove && BOMTreeTools.relatedColumnName(col, "Total Quantity") && col.FieldName.CompareTo("Total Quantity") == 0)
                {
                    bMove = true; // localized compare was true
                }

                // delete affected columns
                if (bMove)
                {
                    // Add to delete list (but only if it actually is visible).
                    if (cols[i].VisibleIndex >= 0)
                    {
                        m_removedVisibleColumnList.Add(col);
                    }

                    if (col.SortOrder != SortOrder.None)
                    {
                        // Removing a column that is currently part of the sorted
                        // columns seems to be causing problems for the TreeList.
                        // As a workaround we explicitly unsort the column before
                        // removing it.
                        col.SortOrder = SortOrder.None;
                    }

                    // After RemoveAt the index and length both step back so the column that
                    // shifted into slot i is checked next.
                    cols.RemoveAt(i);
                    --numstd;
                    --i;
                    --len;
                }
            }

            // Remove the corresponding items from m_visibleColumnList
            removeVisibleColumns(m_removedVisibleColumnList);
            // Drops the removed columns from the sorted snapshot and renumbers the visible indices
            // of the columns left.
            updateVisibleColumnIndices();
            bInUpdateView = prevInUpdateView;
            debugVisibleColumnList("RestoreFactoryMemberColumns - VisibleColumns", "RestoreFactoryMemberColumns_AfterRemovedColumns");
            clearVisibleColumnList();
            m_removedVisibleColumnList.Clear();

            // Update the visible factory member depending on the combo entry (only for manufacturing view).
            if (viewIndex == 1 && getSelectedTab() == 1)
            {
                updateVisibleFactoryMember();
            }

            return true;
        }



        /*------------------
         * Function removes columns added by RestoreFactoryMemberColumns such that the Item and Total Qty columns are restored
         * Called by BOMManager when saving data in factory BOM.
         *------------------*/
        private bool RemoveFactoryColumns(int viewIndex)
        {
            // Reverses RestoreFactoryMemberColumns for a view: removes the per-member quantity
            // columns and asks messageHandler to put the standard columns back where the first
            // member columns were. It returns true only if at least one column was removed.
            bool bResult = false;
            m_removedVisibleColumnList.Clear();
            TreeList theTree = GetView(viewIndex);
            TreeListColumnCollection cols = theTree.Columns;
            initializeVisibleColumnList(cols);
            debugVisibleColumnList("RemoveFactoryColumns - VisibleColumns", "fixPersisted_Start");

            int posForItemQty = -1;
            int posForTotalQty = -1;
            bool wasQtyVisible = false;
            bool wasTotQtyVisible = false;

            // The two calls report whether each standard column exists, where it sits, and a flag
            // used in the decision below.
            bool itemQtyPropertyPresent = hasVisibleRelatedColumn("Item Quantity", ref posForItemQty, ref wasQtyVisible);
            bool totalQtyPropertyPresent = hasVisibleRelatedColumn("Total Quantity", ref posForTotalQty, ref wasTotQtyVisible);

            bool hasFactoryMembers = false;
            // With a standard column present, member columns are assumed when a present column's
            // flag is false; with neither standard column present, the tree is scanned for member
            // columns instead.
            if ( itemQtyPropertyPresent || totalQtyPropertyPresent )
            {
                hasFactoryMembers = itemQtyPropertyPresent && !wasQtyVisible || totalQtyPropertyPresent && !wasTotQtyVisible;
            }
            else
            {
                hasFactoryMembers = hasFactoryMemberColumn(viewIndex) == 1;
            }

            bool prevInUpdateView = bInUpdateView;
            bInUpdateView = true;

            if ( hasFactoryMembers )
            {
                debugVisibleColumnList("RemoveFactoryColumns - VisibleColumns", "fixPersisted_PostSwap");

                // Position correction is needed only when both standard columns exist, and applies
                // to whichever one lies further right.
                bool bNeedToAdjustStd = itemQtyPropertyPresent && totalQtyPropertyPresent;
                bool bItemQtyAdjustNeeded = posForItemQty > posForTotalQty;

                int removedStd = 0;
                int len = cols.Count;

                theTree.BeginSort();
                for (int i = 0; i < len; i++)
                {
                    // Remove columns added by a factory member call
                    if (isFactoryMemberColumn(cols[i]))
                    {
                        TreeListColumn col = cols[i];

                        if (col.VisibleIndex >= 0)
                        {
                            m_removedVisibleColumnList.Add(col);

                            if (bNeedToAdjustStd)
                            {
                                if (bItemQtyAdjustNeeded)
                                {
                                    // Cols are going to be moved to the right
                                    if (col.VisibleIndex < posForItemQty && (BOMTreeTools.relatedColumnName(col, "Total Quantity")))
                                    {
                                        ++removedStd;
                                    }
                                }
                                else
                                {
                                    // Cols are going to be moved to the right
                                    if (col.VisibleIndex < posForTotalQty && (BOMTreeTools.relatedColumnName(col, "Item Quantity")))
                                    {
                                        ++removedStd;
                                    }
                                }
                            }

                            // Remove an initial column seems to cause an exception in XtraTreeList.
                            // As a workaround, we set the visible index to a high value for deleted
                            // columns.
                            col.VisibleIndex = 999999;
                        }

                        if (cols[i].SortOrder != SortOrder.None)
                        {
                            // Removing a column that is currently part of the sorted
                            // columns seems to be causing problems for the TreeList.
                            // As a workaround we explicitly unsort the column before
                            // removing it.
                            cols[i].SortOrder = SortOrder.None;
                        }

                        cols.Remove ( cols[i] );
                        // i and len step back after each removal so the column now in slot i is
                        // not skipped.
                        --i;
                        --len;
                        bResult = true;
                    }
                }

                theTree.EndSort();

                // Adjust posForTotalQty and/or posForItemQty 
                if (bNeedToAdjustStd)
                {
                    // Example: posForItemQty 8, posForTotalQty 3, two visible Total Quantity
                    // member columns at visible indices 4 and 5 give removedStd 2, so
                    // posForItemQty becomes 8 - (2 - 1) = 7. With removedStd 0 the position
                    // becomes one higher.
                    if (bItemQtyAdjustNeeded)
                    {
                        posForItemQty -= removedStd - 1;
                    }
                    else
                    {
                        posForTotalQty -= removedStd - 1;
                    }
                }

                // Sort visibleColumnList (ascending) to make sure we're able to update all Index values when removing columns.
                System.Collections.IComparer columnComparer = new columnVisiblePositionComparer();
                m_visibleColumnList.Sort(columnComparer);

                // Restore std columns
                messageHandler.RestoreStdQtyColumns(viewIndex, posForItemQty, posForTotalQty);

                // Sort visibleColumnList again after inserting new standard columns.
                System.Collections.IComparer columnComparer2 = new columnVisiblePositionComparer();
                m_visibleColumnList.Sort(columnComparer2);

                // Remove the corresponding items from m_visibleColumnList
                removeVisibleColumns(m_removedVisibleColumnList);
                debugVisibleColumnList("RemoveFactoryColumns - VisibleColumns", "fixPersisted_AfterRemovedColumns");
            }
            else
            {
                bResult = false;
            }
            // Visible indices are renumbered and the snapshot cleared on both paths, so no stale
            // list is left behind.
            updateVisibleColumnIndices();
            bInUpdateView = prevInUpdateView;
            clearVisibleColumnList();
            m_removedVisibleColumnList.Clear();

            return bResult;
        }


        // update the columns of value for the current item factory member of interest.
        // modifies the TreeList as needed
        // called by interface management factory member selection changes
        // and when initially displaying in initializeMergeDisplayValue
        private void updateVisibleFactoryMember()
        {
            // Nothing happens without a combo value, without a selected tab, or with an empty
            // member name.
            if ( factoryMemberComboBox.EditValue == null )
                return;

            string selectedMemberName = factoryMemberComboBox.EditValue.ToString();

            int tabIndex = tabControl1.SelectedIndex;
            if ( tabIndex < 0 )
                return;

            if (selectedMemberName.Length == 0)
            {
                return; // Only applicable in BOM Manufacturing
            }

            bool layoutChanged = m_layoutsChanged[tabIndex];
            string defaultFactoryMember = string.Empty;
            // The member returned for -1 is taken as the default; selecting it makes every member
            // column visible.
            messageHandler.GetNextFactoryMember(-1, out defaultFactoryMember);
            bool bIsDefaultMember = (selectedMemberName.CompareTo(defaultFactoryMember) == 0);

            TreeList theTree = GetView(tabIndex);
            TreeListColumnCollection cols = theTree.Columns;
            initializeVisibleColumnList(cols);
            debugVisibleColumnList("updateVisibleFactoryMember-Start", "updateVisibleFactoryMember-Start");

            // Both reference positions start at the column count and are then set by
            // hasVisibleRelatedColumn to where the standard columns sit.
            int itemQtyIndex = cols.Count; // Not searching from the right
            int totQtyIndex = cols.Count; // Not searching from the right
            bool itemQtyHidden = false;
            bool totalQtyHidden = false;

            bool itemQtyPropertyPresent = hasVisibleRelatedColumn("Item Quantity", ref itemQtyIndex, ref itemQtyHidden);
            bool totalQtyPropertyPresent = hasVisibleRelatedColumn("Total Quantity", ref totQtyIndex, ref totalQtyHidden);

            int setVisible = 0;
            for (int i = 0; i != cols.Count; ++i)
            {
                TreeListColumn col = cols[i];
                // Process columns of interest
                if (isFactoryMemberColumn(col))
                {
                    // Each member column is either placed at its standard column's current
                    // position or removed from view; the two index variables are then shifted so
                    // the next column lands in the right place.
                    bool bMakeVisible = bIsDefaultMember || isColumnForFactoryMember(col, selectedMemberName);
                    bool bItemQty = BOMTreeTools.relatedColumnName(col, "Item Quantity");
                    bool bTotalQty = BOMTreeTools.relatedColumnName(col, "Total Quantity");
                    int oldVisibleIndex = -1;

                    if (bItemQty)
                    {
                        if (itemQtyPropertyPresent && bMakeVisible /* localized compare was 0*/)
                        {
                            setVisible = addVisibleColumn(ref col, itemQtyIndex);
                        }
                        else
                        {
                            setVisible = removeVisibleColumn(ref col, ref oldVisibleIndex);
                        }

                        if (setVisible >= 1)
                        {
                            // A hidden column's old visible index shifts each reference position
                            // that lay to its right. Example: itemQtyIndex 4, totQtyIndex 7,
                            // hiding a column at 5 leaves 4 and 6.
                            if (oldVisibleIndex >= 0)
                            {
                                // removing old, maintain indices! Can be a bit messy, e.g. if the removed column is located between the two reference columns.
                                if (oldVisibleIndex < itemQtyIndex)
                                    --itemQtyIndex;
                                if (oldVisibleIndex < totQtyIndex)
                                    --totQtyIndex;
                            }
                            else
                            {
                                // Adding new, maintain indices! Increase the index of the other column if the new column is adding a column before that column.
                                if (setVisible == 1 && itemQtyIndex <= totQtyIndex)
                                    ++totQtyIndex;
                                ++itemQtyIndex;
                            }
                        }
                    }
                    else if (bTotalQty)
                    {
                        if (totalQtyPropertyPresent && bMakeVisible /* localized compare was 0*/)
                        {
                            setVisible = addVisibleColumn(ref col, totQtyIndex);
                        }
                        else
                        {
                            setVisible = removeVisibleColumn(ref col, ref oldVisibleIndex);
                        }
                        
                        if (setVisible >= 1)
                        {
                            if (oldVisibleIndex >= 0)
                            {
                                // removing old, maintain indices
                                if (oldVisibleIndex < itemQtyIndex)
                                    --itemQtyIndex;
                                if (oldVisibleIndex < totQtyIndex)
                                    --totQtyIndex;
                            }
                            else
                            {
                                // Adding new, maintain indices
                                if (setVisible == 1 && totQtyIndex <= itemQtyIndex)
                                    ++itemQtyIndex;
                                ++totQtyIndex;
                            }
                        }
                    }
                }
            }
            debugVisibleColumnList("updateVisibleFactoryMember-End", "updateVisibleFactoryMember-End");
            clearVisibleColumnList();
            m_layoutsChanged[tabIndex] = layoutChanged; // Restore flag
        }

        private void factoryMemberChanged(object sender, EventArgs e)
        {
            // Reapplies the member filter to the selected tab whenever the combo selection
            // changes.
            updateVisibleFactoryMember();
        }

        private void mergeDisplayValueChanged(Object sender, EventArgs e)
        {
            // The edit value is cast straight to int, so the bar editor must hold an integer; the
            // filter is set for the selected tab's view and the renumber state rechecked.
            BarEditItem barEditItem = (BarEditItem) sender;
            messageHandler.SetRollupDisplayFilter(tabControl1.SelectedIndex, (int)barEditItem.EditValue);
            updateRenumberButton();
        }

        /// <summary>
        /// Disables the whole form and turns off the custom cell-editor handling while a long
        /// manager call runs; enableBOMEditor reverses both in the opposite order.
        /// </summary>
        private void disableBOMEditor()
        {
            bGetCustomNodeCellEdit = false ; // we're finished with the handlers
            this.Enabled = false;
        }
        private void enableBOMEditor()
        {
            this.Enabled = true;
            bGetCustomNodeCellEdit = true ; // because we're finished.
        }

        public string[] getUsedColumnNames(int schemeIdIndex)
        {
            // A disabled view yields an empty array; otherwise the FieldNames of its visible
            // columns are returned in the order set by ExportColumnComparer.
            if ( messageHandler.IsBOMViewEnabled(schemeIdIndex) )
            {
                TreeList theTree = GetView(schemeIdIndex);
                TreeListColumnCollection cols = theTree.Columns;
                ArrayList colArray = new ArrayList();
                foreach (TreeListColumn col in cols)
                {
                    if (col.VisibleIndex >= 0)
                        colArray.Add(col);
                }
                colArray.Sort(new ExportColumnComparer());

                string[] result = new string[colArray.Count];
                for ( int i = 0 ; i != colArray.Count ; i ++ )
                {
                    result[i] = ((TreeListColumn)colArray[i]).FieldName;
                }
                return result;
            }
            return new string[0];
        }

        public void getUsedSortKeys(int schemeIndex, out string[] keys, out int[] orders)
        {
            // Returns up to three sort keys for an enabled view, taken in the tree's sort order
            // and skipping hidden sort columns. Keys are captions, not field names, and an order
            // is 1 for ascending and 0 for anything else. Both out arrays are empty for a disabled
            // view.
            if (messageHandler.IsBOMViewEnabled(schemeIndex))
            {
                List<string> sortKeys = new List<string>(3);
                List<int> sortOrders = new List<int>(3);
                TreeList theTree = GetView(schemeIndex);
                for (int i = 0; i < theTree.SortedColumnCount && sortKeys.Count < 3; ++i)
                {
                    TreeListColumn col = theTree.GetSortColumn(i);
                    if (col.VisibleIndex >= 0)
                    {
                        sortKeys.Add(col.Caption);
                        sortOrders.Add(col.SortOrder == SortOrder.Ascending ? 1 : 0);
                    }
                }
                keys = sortKeys.ToArray();
                orders = sortOrders.ToArray();
            }
            else
            {
                keys = new string[0];
                orders = new int[0];
            }
        }
        

        public void clearBOMSelection()
        {
            // Clears the selection in the selected tab's tree only.
            TreeListBlockSelector theTree = GetView(tabControl1.SelectedIndex);
            theTree.ClearSelection();
        }

        public void highlightItem(int[] path, int pathLen, bool bFirst, bool bLast)
        {
            // Starts the walk at the selected tab's root nodes; nothing is highlighted if the path
            // does not match.
            highlightItem(null, path, 0, pathLen, bFirst, bLast);
        }
        /// <summary>
        /// Path walk like setCurrentItem, but on the selected tab, ending with the tree's Highlight
        /// on the matched node. The bFirst and bLast flags are passed through to Highlight.
        /// </summary>
        private void highlightItem(TreeListNode parentNode, int[] path, int pathIndex, int pathLen, bool bFirst, bool bLast)
        {
            TreeListBlockSelector theTree = GetView(tabControl1.SelectedIndex);
            TreeListNodes nodes = parentNode == null ? theTree.Nodes : parentNode.Nodes;

            if (nodes != null && nodes.Count > 0)
            {
                int count = nodes.Count;
                for (int i = 0 ; i < count ; i++)
                {
                    BomItemCookie cookie = nodes[i].Tag as BomItemCookie;
                    // At root level, while the tree shows model data, nodes whose cookie
                    // CellStates contain "row" are skipped; deeper levels are always searched.
                    if ( parentNode != null || theTree.viewInShowModelData <= 0 || !cookie.CellStates.Contains("row") )
                    {
                        if ( cookie.ItemId == path[pathIndex] )
                        {
                            pathIndex++;
                            if ( pathIndex == pathLen )
                            {
                                theTree.Highlight(nodes[i], bFirst, bLast);
                                return;
                            }
                            else
                            {
                                highlightItem(nodes[i], path, pathIndex, pathLen, bFirst, bLast);
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void exportBOM_ItemClick(object sender, ItemClickEventArgs e)
        {
            // One call to get columns used by both views
            string[] asmCols = this.getUsedColumnNames(1);
            // Column lists for views 1 and 2 are both collected, whichever tab is selected; a
            // disabled view contributes an empty list.
            string[] ipCols = this.getUsedColumnNames(2);

            disableBOMEditor();

            // The form stays disabled for the whole export, and its window handle is passed to the
            // manager along with the selected tab.
            messageHandler.ExportBOMData(tabControl1.SelectedIndex, asmCols, ipCols,
                this.Handle);

            enableBOMEditor();
        }

        private void insertIntoNB_ItemClick(object sender, ItemClickEventArgs e)
        {

            // One call to get columns used by both views
            string[] asmCols = this.getUsedColumnNames(1);
            // Same collection as export: views 1 and 2 both, empty when disabled.
            string[] ipCols = this.getUsedColumnNames(2);

            disableBOMEditor();

            // Runs with the form disabled, passing the selected tab and the form's window handle.
            messageHandler.InsertBOMDataIntoNB(tabControl1.SelectedIndex, asmCols, ipCols,
                this.Handle);

            enableBOMEditor();

        }

        private void helpButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a fixed topic in a compiled help file through WinForms Help, with this form as
            // parent.
            Help.ShowHelp(this, "ADMMain_15_0.chm", "BOM_BOMEditor_Dialog.htm");
        }

        private void renumberButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form is disabled while the selected tab's tree renumbers, then enabled again.
            disableBOMEditor();

            TreeListBlockSelector treeList = GetView(tabControl1.SelectedIndex);
            treeList.doRenumber();

            enableBOMEditor();
        }
    }
}
