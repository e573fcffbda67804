/*
 * Extends the DevExpress TreeList with spreadsheet-style block selection: a Block holds a column
 * range, a list of node IDs (which need not be adjacent) and one anchor node, and the control
 * routes its keyboard, mouse, drawing and editor events through that block. Mouse and key handlers
 * move the block's start and end cells. ChangeFocusedCell then pushes the start cell into the
 * tree's own focus under the inChangeCellFocus flag, and BuildSelection reports the selected node
 * paths to the owning GlobalBOM form's message handler. Copy, paste, capitalize, clear,
 * find/replace, drag copy and renumbering all walk the block's sorted visible rows and its
 * Left..Right columns. They write values back through cellValueChanged, which identifies each node
 * by the Item Order path from ItemToPath. A bit set of flags coordinates handlers that fire across
 * separate events, and one static find-and-replace dialog is shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace GBClassLib
{
    public class TreeListBlockSelector : DevExpress.XtraTreeList.TreeList
    {
        #region Helper Classes

        /// <summary>
        /// A row/column pair in visible-index coordinates. It is the key type for the Hashtable and
        /// SortedList used while pasting, so its value equality, hash and ordering matter. Both
        /// parts default to -1, which names no cell.
        /// </summary>
        public class GridCell : IComparable
        {
            /// <summary>
            /// -1 means no row. GetNodeByVisibleIndex finds no node for it, so a Block built from a
            /// default GridCell holds no rows.
            /// </summary>
            private int m_row = -1;
            private int m_column = -1;

            public GridCell()
            {
            }

            /// <summary>
            /// Copies the coordinates so callers such as PasteCells and OnGridKeyDown can shift the
            /// copy, or assign it to the block, without sharing the instance.
            /// </summary>
            public GridCell(GridCell source)
            {
                this.m_row = source.Row;
                this.m_column = source.Column;
            }

            public GridCell(int row, int column)
            {
                this.m_row = row;
                this.m_column = column;
            }

            public int Row
            {
                get { return this.m_row; }
                set { this.m_row = value; }
            }

            public int Column
            {
                get { return this.m_column; }
                set { this.m_column = value; }
            }

            /// <summary>
            /// Debug text in the form "(row,column)", e.g. "(3,1)".
            /// </summary>
            public override string ToString()
            {
                return string.Format("({0},{1})", this.Row, this.Column);
            }

            /// <summary>
            /// Value equality on row and column. The paste Hashtable looks up freshly built keys
            /// such as (0,0) through it, and OnGridMouseMove uses it to skip work while the pointer
            /// stays in the same cell.
            /// </summary>
            public override bool Equals(object obj)
            {
                TreeListBlockSelector.GridCell that = obj as TreeListBlockSelector.GridCell;

                if (that == null)
                {
                    return false;
                }

                return this.Row == that.Row && this.Column == that.Column;
            }

            /// <summary>
            /// Packs the row into the upper 16 bits and adds the column, e.g. row 3 column 2 gives
            /// 3 * 65536 + 2 = 196610. Cells that are Equal always give the same hash.
            /// </summary>
            public override int GetHashCode()
            {
                return (this.m_row << 16) + this.m_column;
            }

            /// <summary>
            /// Orders by row, then by column, so the SortedList in PasteCells enumerates pasted
            /// cells row by row, left to right. Any argument that is not a GridCell compares as
            /// smaller than this cell.
            /// </summary>
            public Int32 CompareTo(object obj)
            {
                if (obj is TreeListBlockSelector.GridCell)
                {
                    TreeListBlockSelector.GridCell that = (TreeListBlockSelector.GridCell)obj;
                    int rowCn = this.m_row.CompareTo(that.m_row);
                    if (rowCn != 0)
                    {
                        return rowCn;
                    }

                    return this.m_column.CompareTo(that.m_column);
                }

                return 1;
            }
        }

        /// <summary>
        /// A selection made of a column range and a list of node IDs. m_cellStartCol and
        /// m_cellEndCol may be in either order, and the rows need not be contiguous. Rows are kept
        /// as node IDs, not visible indexes, so expanding or collapsing parts of the tree does not
        /// shift the selection. Each query maps the IDs back to current visible indexes.
        /// m_focusedRowID is the anchor: CellStart reports its row and CellEnd extends from it.
        /// </summary>
        public class Block
        {
            /// <summary>
            /// Starts a one-cell block at the given cell. If no node sits at that row, e.g. -1 or
            /// past the last row, the block gets columns but no rows and the anchor stays -1.
            /// </summary>
            public Block(TreeListBlockSelector treeList, GridCell cellStart)
            {
                this.m_treeList = treeList;
                this.m_cellStartCol = cellStart.Column;
                this.m_cellEndCol = cellStart.Column;

                DevExpress.XtraTreeList.Nodes.TreeListNode rowNode = this.m_treeList.GetNodeByVisibleIndex(cellStart.Row);
                if (rowNode != null)
                {
                    this.m_nodeIDs.Add(rowNode.Id);
                    this.m_focusedRowID = rowNode.Id;
                }
            }


            /// <summary>
            /// Starts a block covering one node across every visible column, as Highlight uses for
            /// whole-row selection. The column count is read once here, so columns added later are
            /// not included.
            /// </summary>
            public Block(TreeListBlockSelector treeList, DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                this.m_treeList = treeList;
                this.m_cellStartCol = 0;
                this.m_cellEndCol = treeList.VisibleColumns.Count - 1;
                if (node != null)
                {
                    this.m_nodeIDs.Add(node.Id);
                    this.m_focusedRowID = node.Id;
                }
            }


            /// <summary>
            /// Copies the node ID list into a new ArrayList, so later changes to either block leave
            /// the other alone. Both copies keep pointing at the same tree.
            /// </summary>
            public Block(Block block)
            {
                this.m_treeList = block.m_treeList;
                this.m_cellStartCol = block.m_cellStartCol;
                this.m_focusedRowID = block.m_focusedRowID;
                this.m_cellEndCol = block.m_cellEndCol;
                this.m_nodeIDs = new ArrayList(block.m_nodeIDs);
            }

            /// <summary>
            /// IDs in insertion order, not visible order. They include nodes that are currently
            /// hidden under a collapsed parent, which the visible-index queries below drop.
            /// </summary>
            public int[] NodeIDs
            {
                get
                {
                    return (int[])this.m_nodeIDs.ToArray(typeof(int));
                }
            }

            /// <summary>
            /// Empties the rows but keeps the columns and the anchor ID, so CellStart still
            /// resolves if the anchor node stays in the tree.
            /// </summary>
            public void ClearNodeIDs()
            {
                this.m_nodeIDs.Clear();
            }

            /// <summary>
            /// With -1, picks the first stored ID, in insertion order, whose node currently has a
            /// visible index, and makes it the anchor. With a row index, anchors there without
            /// checking that the row belongs to the block. Returns false only when the row ends up
            /// as -1. Example: IDs [7, 9] with node 7 collapsed away and node 9 at row 4 anchor on
            /// row 4 and return true.
            /// </summary>
            public bool SetFocusedNode(int row)
            {
                if (row == -1)
                {
                    for (int i = 0; i < this.m_nodeIDs.Count; i++)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode curNode = this.m_treeList.FindNodeByID((int)this.m_nodeIDs[i]);
                        row = this.m_treeList.GetVisibleIndexByNode(curNode);
                        if (row != -1)
                        {
                            break;
                        }
                    }
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.GetNodeByVisibleIndex(row);
                if (node != null)
                {
                    this.m_focusedRowID = node.Id;
                }

                return row != -1;
            }

            /// <summary>
            /// -1 for either bound leaves that bound alone. The result tells whether a bound
            /// actually changed, which SingleRow uses to choose between toggling a row off and
            /// keeping it while widening the columns.
            /// </summary>
            public bool SetColumns(int colStart, int colEnd)
            {
                bool ret = false;
                if (colStart != -1)
                {
                    if (this.m_cellStartCol != colStart)
                    {
                        this.m_cellStartCol = colStart;
                        ret = true;
                    }
                }

                if (colEnd != -1)
                {
                    if (this.m_cellEndCol != colEnd)
                    {
                        this.m_cellEndCol = colEnd;
                        ret = true;
                    }
                }

                return ret;
            }

            /// <summary>
            /// The anchor's visible row is recomputed from its node ID on each read, so it follows
            /// expands and collapses above it.
            /// </summary>
            public GridCell CellStart
            {
                get
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.FindNodeByID(this.m_focusedRowID);
                    return new GridCell(this.m_treeList.GetVisibleIndexByNode(node), this.m_cellStartCol);
                }

                // Setting the start drops every stored row and keeps only the new one. Callers
                // therefore set CellStart before CellEnd to get a fresh block. The end column is
                // not touched.
                set
                {
                    this.m_cellStartCol = value.Column;
                    this.m_nodeIDs.Clear();
                    DevExpress.XtraTreeList.Nodes.TreeListNode rowNode = this.m_treeList.GetNodeByVisibleIndex(value.Row);
                    if (rowNode != null)
                    {
                        this.m_nodeIDs.Add(rowNode.Id);
                        this.m_focusedRowID = rowNode.Id;
                    }
                }
            }

            /// <summary>
            /// The end row is not stored but derived: it is whichever edge of the anchor's
            /// contiguous run lies farther from the anchor. Example: anchor row 5 in run 3..8
            /// compares 5-3=2 with 8-5=3, so the end is row 8. A tie or a single-row run gives the
            /// top edge.
            /// </summary>
            public GridCell CellEnd
            {
                get
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.FindNodeByID(this.m_focusedRowID);
                    int startRow = this.m_treeList.GetVisibleIndexByNode(node), endRow = startRow;

                    //
                    // Get the top and bottom visible indexes into the two variables.
                    //
                    int rowIdxTop, rowIdxBottom;
                    SingleBlockEndIdx(out rowIdxTop, out rowIdxBottom);
                    if (startRow - rowIdxTop < rowIdxBottom - startRow)
                    {
                        endRow = rowIdxBottom;
                    }
                    else
                    {
                        endRow = rowIdxTop;
                    }

                    return new GridCell(endRow, this.m_cellEndCol);
                }

                // Replaces only the anchor's contiguous run with the rows from the anchor to
                // value.Row. Rows in other runs, such as Ctrl-click additions, are kept.
                set
                {
                    this.m_cellEndCol = value.Column;
                    ReinitNodesFromSingleBlock(value.Row);
                }
            }

            /// <summary>
            /// Ctrl-click behaviour. A node already in the block is removed, unless the same call
            /// changed a column bound. A node not yet in the block is added, and it becomes the
            /// anchor only when a column bound was given. SingleRow(node, -1, -1), as the
            /// NodeWithFocus setter uses, therefore toggles membership without moving the anchor.
            /// </summary>
            public void SingleRow(DevExpress.XtraTreeList.Nodes.TreeListNode node, int colStart, int colEnd)
            {
                if (node == null)
                {
                    return;
                }

                bool colChg = SetColumns(colStart, colEnd);
                bool nodeIncluded = this.m_nodeIDs.Contains(node.Id);

                if (nodeIncluded)
                {
                    if (!colChg)
                    {
                        this.m_nodeIDs.Remove(node.Id);
                        return;
                    }
                }
                else
                {
                    this.m_nodeIDs.Add(node.Id);
                    if (colStart != -1 || colEnd != -1)
                    {
                        this.m_focusedRowID = node.Id;
                    }
                }
            }

            /// <summary>
            /// Normalised bounds: after a leftward drag the start column is to the right of the end
            /// column, so Left and Right take the minimum and maximum.
            /// </summary>
            public int Left
            {
                get
                {
                    return Math.Min(this.m_cellStartCol, this.m_cellEndCol);
                }
            }

            public int Right
            {
                get
                {
                    return Math.Max(this.m_cellStartCol, this.m_cellEndCol);
                }
            }

            /// <summary>
            /// Returns 0 when no stored node is visible, which cannot be told apart from a real top
            /// row of 0.
            /// </summary>
            public int TopRow
            {
                get
                {
                    int[] rows = this.SelectionToSortedVisibleIndexes();
                    if (rows.Length == 0)
                    {
                        return 0;
                    }

                    return rows[0];
                }
            }

            /// <summary>
            /// Like TopRow, 0 when no stored node is visible.
            /// </summary>
            public int BottomRow
            {
                get
                {
                    int[] rows = this.SelectionToSortedVisibleIndexes();
                    if (rows.Length == 0)
                    {
                        return 0;
                    }

                    return rows[rows.Length - 1];
                }
            }

            /// <summary>
            /// Columns are tested against the range in either order. Rows are tested by node
            /// membership, so gaps between Ctrl-selected rows are not contained even when they lie
            /// between selected rows.
            /// </summary>
            public bool Contains(GridCell cell)
            {
                return Between(this.m_cellStartCol, this.m_cellEndCol, cell.Column) &&
                    BetweenNodes(cell.Row);
            }

            /// <summary>
            /// Inclusive range test that accepts reversed bounds, e.g. Between(5, 2, 3) swaps to
            /// 2..5 and returns true.
            /// </summary>
            private static bool Between(int beginValue, int endValue, int testValue)
            {
                int swap;
                if (beginValue > endValue)
                {
                    swap = beginValue;
                    beginValue = endValue;
                    endValue = swap;
                }

                return (beginValue <= testValue && testValue <= endValue);
            }

            /// <summary>
            /// A membership test for one visible row, not a range test. Indexes without a node,
            /// such as -1 or one past the last row, give false. OnGridCustomDrawCell relies on that
            /// to draw the block's outer top and bottom borders.
            /// </summary>
            public bool BetweenNodes(int visibleRowIdx)
            {
                if (this.m_treeList == null)
                {
                    return false;
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.GetNodeByVisibleIndex(visibleRowIdx);
                if (node == null)
                {
                    return false;
                }

                return this.m_nodeIDs.Contains(node.Id);
            }

            /// <summary>
            /// Used by copy, paste, search, renumber and drawing. Maps each stored ID to its
            /// current visible index, drops nodes with a negative index (not currently visible),
            /// and sorts ascending. The result may be shorter than the stored ID list.
            /// </summary>
            public int[] SelectionToSortedVisibleIndexes()
            {
                ArrayList sortedlist = new ArrayList(this.m_nodeIDs.Count);
                for (int i = 0; i < this.m_nodeIDs.Count; i++)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.FindNodeByID((int)this.m_nodeIDs[i]);
                    int visibleIndex = this.m_treeList.GetVisibleIndexByNode(node);
                    if (visibleIndex >= 0)
                    {
                        sortedlist.Add(visibleIndex);
                    }
                }

                sortedlist.Sort();
                return (int[])sortedlist.ToArray(typeof(int));
            }


            /// <summary>
            /// The selected nodes as a TreeListNodes collection in visible order, for drag-drop and
            /// expand-all. Hidden nodes are already excluded by the index list it is built from.
            /// </summary>
            public DevExpress.XtraTreeList.Nodes.TreeListNodes SortedNodesSelection()
            {
                DevExpress.XtraTreeList.Nodes.TreeListNodes sortedlist = new DevExpress.XtraTreeList.Nodes.TreeListNodes(this.m_treeList);
                int[] selectionIndexes = this.SelectionToSortedVisibleIndexes();
                for (int i = 0; i < selectionIndexes.Length; ++i)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.GetNodeByVisibleIndex(selectionIndexes[i]);
                    if (node != null)
                    {
                        sortedlist.Add(node);
                    }
                }

                return sortedlist;
            }


            /// <summary>
            /// True when the visible selected rows form one run without gaps: sorted rows [4,5,6]
            /// have span 6-4=2, equal to count-1=2. [4,6] gives span 2 against 1 and fails. An
            /// empty selection counts as a single block.
            /// </summary>
            public bool IsSingleBlock()
            {
                int[] rows = this.SelectionToSortedVisibleIndexes();
                if (rows.Length == 0)
                {
                    return true;
                }

                int rowTop = rows[0];
                int rowBottom = rows[rows.Length - 1];
                return (rowBottom - rowTop == rows.Length - 1);
            }


            /// <summary>
            /// Counts only selected nodes that are currently visible, not every stored ID.
            /// </summary>
            public int SelectedNodesCount()
            {
                int[] rows = this.SelectionToSortedVisibleIndexes();
                return rows.Length;
            }

            //
            // For a single block of nodes, this code will reset the nodes in the block
            // with the EndCell value passed as a parameter.
            //
            private void ReinitNodesFromSingleBlock(int cellEndRow)
            {
                // Without a tree no node can be resolved, so the block is left as it is.
                if (this.m_treeList == null)
                {
                    return;
                }

                // The old run must be cleared while the anchor still identifies it. The rebuild
                // then spans from the anchor to the new end in either direction, e.g. anchor 5 and
                // end 2 re-adds rows 2, 3, 4 and 5.
                ClearSingleBlockNodeIDs();

                DevExpress.XtraTreeList.Nodes.TreeListNode startNode = this.m_treeList.FindNodeByID(m_focusedRowID);
                int startRow = this.m_treeList.GetVisibleIndexByNode(startNode);

                int rowIdxT = Math.Min(startRow, cellEndRow);
                int rowIdxB = Math.Max(startRow, cellEndRow);

                // Rows that have no node, such as indexes past the last row, are skipped, so an
                // end beyond the tree stops the block at the last row.
                for (int i = rowIdxT; i <= rowIdxB; i++)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.GetNodeByVisibleIndex(i);
                    if (node != null)
                    {
                        this.m_nodeIDs.Add(node.Id);
                    }
                }
            }

            /// <summary>
            /// Removes the IDs whose current visible row falls inside the anchor's contiguous run,
            /// leaving separate runs from Ctrl-clicks selected. The loop advances its index only
            /// when nothing is removed, so RemoveAt does not skip the entry that slides into place.
            /// </summary>
            private void ClearSingleBlockNodeIDs()
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.FindNodeByID(m_focusedRowID);
                int startRow = this.m_treeList.GetVisibleIndexByNode(node);

                //
                // Get the top and bottom visible indexes into the two variables.
                //
                int rowIdxTop, rowIdxBottom;
                SingleBlockEndIdx(out rowIdxTop, out rowIdxBottom);

                int i = 0;
                while (i < this.m_nodeIDs.Count)
                {
                    node = this.m_treeList.FindNodeByID((int)this.m_nodeIDs[i]);
                    int curRow = this.m_treeList.GetVisibleIndexByNode(node);
                    if (rowIdxTop <= curRow && curRow <= rowIdxBottom)
                    {
                        this.m_nodeIDs.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            /// <summary>
            /// Finds the contiguous run of sorted visible rows around the anchor. Each gap at or
            /// above the anchor moves the top to the row after the gap; the first gap below the
            /// anchor fixes the bottom. Example: rows [1,2,5,6,7,10] with anchor 6 start as 1..10,
            /// row 5 (gap after 2) sets the top to 5, and row 10 (gap after 7, below the anchor)
            /// sets the bottom to 7, giving 5..7. With one or no rows the run is just the anchor
            /// row.
            /// </summary>
            private void SingleBlockEndIdx(out int rowIdxTop, out int rowIdxBottom)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.m_treeList.FindNodeByID(m_focusedRowID);
                int startRow = this.m_treeList.GetVisibleIndexByNode(node);

                rowIdxTop = startRow;
                rowIdxBottom = startRow;

                //
                // Find the extent of the first block...
                //
                int[] rows = this.SelectionToSortedVisibleIndexes();
                if (rows.Length > 1)
                {
                    rowIdxTop = rows[0];
                    rowIdxBottom = rows[rows.Length - 1];

                    for (int i = 1; i < rows.Length; ++i)
                    {
                        if (rows[i] <= startRow)
                        {
                            if (rows[i] - rows[i - 1] > 1)
                            {
                                rowIdxTop = rows[i];
                            }
                        }
                        else if (rows[i] - rows[i - 1] > 1)
                        {
                            //
                            // We've found the first non-blocked element...
                            //
                            rowIdxBottom = rows[i - 1];
                            break;
                        }
                    }
                }
            }

            private TreeListBlockSelector m_treeList;
            private int m_focusedRowID = -1;   // the id of the focused node in the TreeList...
            private int m_cellStartCol = -1;
            private int m_cellEndCol = -1;
            /// <summary>
            /// Boxed int node IDs in insertion order; cast back with (int) on every read.
            /// </summary>
            private ArrayList m_nodeIDs = new ArrayList(1);
        }


        /// <summary>
        /// A class that iterates on all the visible items in a TreeList and returns a structure of indexes 
        /// telling where in the tree each visible item exists...
        /// </summary>
        public class TreeListNodePathsOperation : TreeListOperation
        {
            /// <summary>
            /// The passed list is consumed: Execute removes each path once it is matched.
            /// RestoreFocusedNode builds a fresh one-element list for each call.
            /// </summary>
            public TreeListNodePathsOperation(TreeListBlockSelector treeList, ArrayList visiblePaths)
            {
                this.m_treeList = treeList;
                this.m_visiblePaths = visiblePaths;
                this.m_nodeIDs = new ArrayList(this.m_visiblePaths.Count);
            }

            /// <summary>
            /// Compares the visited node's Item Order path element by element with every pending
            /// path. On a full match the node ID is recorded and that path removed, so each path
            /// resolves to at most one node, the first visited.
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                int[] visiblePath = this.m_treeList.ItemToPath(node);
                for (int i = 0; i < this.m_visiblePaths.Count; i++)
                {
                    int[] curPath = (int[])this.m_visiblePaths[i];
                    if (visiblePath.Length == curPath.Length)
                    {
                        bool found = true;
                        for (int j = 0; j < visiblePath.Length; j++)
                        {
                            if (visiblePath[j] != curPath[j])
                            {
                                found = false;
                                break;
                            }
                        }

                        if (found)
                        {
                            this.m_nodeIDs.Add(node.Id);
                            this.m_visiblePaths.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Ends the tree walk as soon as every pending path has been matched.
            /// </summary>
            public override bool CanContinueIteration(TreeListNode node)
            {
                return this.m_visiblePaths.Count > 0;
            }

            /// <summary>
            /// Descends only into nodes whose path is a strict prefix of some pending path. For
            /// example, node [0,2] is opened when [0,2,1] is pending, but not when only [0,3] is,
            /// so unrelated branches are skipped.
            /// </summary>
            public override bool NeedsVisitChildren(TreeListNode node)
            {
                int[] visiblePath = this.m_treeList.ItemToPath(node);
                for (int i = 0; i < this.m_visiblePaths.Count; i++)
                {
                    int[] curPath = (int[])this.m_visiblePaths[i];
                    if (visiblePath.Length < curPath.Length)
                    {
                        bool found = true;
                        for (int j = 0; j < visiblePath.Length; j++)
                        {
                            if (visiblePath[j] != curPath[j])
                            {
                                found = false;
                                break;
                            }
                        }

                        if (found)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Node IDs matched so far, in match order. The list is live and keeps growing while
            /// the walk runs.
            /// </summary>
            public ArrayList Result
            {
                get { return this.m_nodeIDs; }
            }

            ArrayList m_nodeIDs;
            ArrayList m_visiblePaths;
            TreeListBlockSelector m_treeList;
        }


        /// <summary>
        /// Helper class to support working with Excel like drag copy operations.
        /// NorthSouth means the dragged selection is a range of nodes, where the first column
        /// of the selection is of the same width as the original.
        /// WestEast means that the dragged selection column range is 1 or more nodes wide and all
        /// of the nodes in question are on the same level...
        /// </summary>

        public class DragCopySourceBlock : Block
        {
            public DragCopySourceBlock(TreeListBlockSelector treeList, GridCell cellStart)
                : base(treeList, cellStart)
            {
            }

            public DragCopySourceBlock(Block block)
                : base(block)
            {
            }

            /// <summary>
            /// True when the source spans more than one column. OnGridMouseMove then lets a drag
            /// move only the end row and keeps the source's end column.
            /// </summary>
            public bool IsNSDragCopy
            {
                get { return this.Right != this.Left; }
            }

            /// <summary>
            /// True when more than one visible row is selected. The drag then moves only the end
            /// column and keeps the source's end row. When both hold, OnGridMouseMove checks
            /// IsNSDragCopy first.
            /// </summary>
            public bool IsWEDragCopy
            {
                get { return this.SelectedNodesCount() > 1; }
            }
        }

        #endregion

        #region Members
        /// <summary>
        /// Tab between cells and CRLF between rows, the text layout spreadsheets put on the
        /// clipboard. BuildClipboardString writes this layout and PasteCells splits it.
        /// </summary>
        const string CELL_DELIMITER = "\t";
        const string LINE_DELIMITER = "\r\n";
        /// <summary>
        /// Compared with the results of the handler's Formula, CheckReadOnlyProp and
        /// CheckInvalidMaterial calls.
        /// </summary>
        const int RESULT_SUCCESS = 1;
        /// <summary>
        /// Compared with DoBOMErrorPrompt results; any other reply declines the formula change it
        /// asked about.
        /// </summary>
        const int PROMPT_PROCEED = 7;
        /// <summary>
        /// The current selection. Plain clicks and ClearSelection replace it with a new Block;
        /// other paths edit it in place.
        /// </summary>
        Block m_block;
        /// <summary>
        /// Non-null only from a mouse-down on the drag-copy handle until the following mouse-up.
        /// While it is set, PasteCells skips every cell inside it, so the source keeps its values.
        /// </summary>
        DragCopySourceBlock m_dcblockSource = null;
        /// <summary>
        /// Bounds of the small square drawn at the block's bottom-right. It is updated only when
        /// the handle is drawn, and mouse-down and mouse-move test clicks and hovers against it.
        /// </summary>
        Rectangle m_rectDragCopyIndicator = new Rectangle();
        /// <summary>
        /// Clipboard-format text of the block, captured when a drag copy starts and pasted over the
        /// dragged block on mouse-up.
        /// </summary>
        string m_dcstring = String.Empty;
        /// <summary>
        /// Static, so a single find-and-replace dialog serves all instances; selectedIndexChanged
        /// retargets it to another tree.
        /// </summary>
        static GridSelectorFindAndReplaceDialog m_dlgFindAndReplace;
        /// <summary>
        /// Search text and case option from the last closed dialog, reused when F3 is pressed with
        /// no dialog open.
        /// </summary>
        private string m_lastFindText = "";
        private bool m_bLastMatchCase = false;
        /// <summary>
        /// Scheme index given at construction; getSchemeIdIndex may report 0 instead while a
        /// model-data view is active.
        /// </summary>
        private int m_schemeIdIndex = 0;
        /// <summary>
        /// A positive value switches path building, selection reporting and editing to the
        /// model-data behaviour seen in ItemToPath, BuildSelection and showingEditor.
        /// </summary>
        private int m_viewInShowModelData = 0;

        /// <summary>
        /// The last node for which each drop-down was set up, so UpdateCellEditors calls the
        /// handler only when focus reaches a different node. ClearCachedNodes forces the next call
        /// to run again.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode m_lastCachedNodeforMaterials = null;
        private DevExpress.XtraTreeList.Nodes.TreeListNode m_lastCachedNodeforParameters = null;
        private DevExpress.XtraTreeList.Nodes.TreeListNode m_lastCachedNodeforUnits = null;

        GlobalBOM m_GBOMForm;
        /// <summary>
        /// 0, 1 or 2, set by popupRCM for the Item Order column: 0 means no selected cell is
        /// locked, 1 all are, 2 some are. lockSelectedItems reads it to choose between locking and
        /// unlocking.
        /// </summary>
        int m_itemCellState;
        /// <summary>
        /// Item Order path of the focused node, saved by SaveFocusedNodePath so RestoreFocusedNode
        /// can find the same item after the tree is rebuilt. null when nothing is saved.
        /// </summary>
        int[] m_focusedRowPath;

        /// <summary>
        /// Prompt identifiers passed as ints to the handler's DoBOMErrorPrompt.
        /// </summary>
        private enum eBOMErrorPrompt
        {
            ePasteCellsDimensionError = 9,
            eSearchTextNotFound       = 10,
            eCapitalizeFormulas       = 11,
            eReplaceInFormulas        = 12,
        }

        //
        // The various private flags for the class...
        //

        public enum flags
        {
            /// <summary>
            /// Each value is its own bit, so several can be on at once in m_flags.
            /// </summary>
            columnDrag                 = 0x0001,
            rowDrag                    = 0x0002,
            columnEdgeDrag             = 0x0004,
            hiddenEditor               = 0x0008,
            inShowTreeListMenu         = 0x0010,
            /// <summary>
            /// On only for the body of ChangeFocusedCell. While on, NodeWithFocus reads from the
            /// block and beforeFocusNode lets the tree's focus move.
            /// </summary>
            inChangeCellFocus          = 0x0020,
            /// <summary>
            /// Set by Ctrl-clicks. It stops mouse-move from extending the block and stops
            /// double-click from opening an editor until mouse-up clears it.
            /// </summary>
            ctrlDrag                   = 0x0040,
            selectionFromFocusedColumn = 0x0080,
            /// <summary>
            /// Defers BuildSelection until mouse-up, so a drag does not report every intermediate
            /// block.
            /// </summary>
            buildSelectionOnMouseUp    = 0x0100,
            /// <summary>
            /// Consumed by treeList_LayoutUpdated to run one column best fit after a sort change.
            /// </summary>
            columnSortOrderChanged     = 0x0200,
            needBOMViewRefreshOnActivate = 0x0400,
        }

        /// <summary>
        /// Bit set of flags values; kept as uint so the enum values combine with bitwise operators.
        /// </summary>
        uint m_flags = 0;

        #endregion

        #region "Application interface"

        /// <summary>
        /// Stores the owning form and scheme index before Init, because the block and later
        /// handlers use both.
        /// </summary>
        public TreeListBlockSelector( GlobalBOM gbomForm
                                    , int schemeIdIndex )
        {
            m_GBOMForm = gbomForm;
            m_schemeIdIndex = schemeIdIndex;
            Init();
        }

        void Init()
        {
            // Starts with a block at cell (0,0). If the tree has no nodes yet, this block has
            // column 0 but no rows.
            m_block = new Block(this, new GridCell(0, 0));
        }

        /// <summary>
        /// Because the dialog is static, disposing any instance closes it and clears the shared
        /// reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_dlgFindAndReplace != null)
            {
                m_dlgFindAndReplace.Close();
                m_dlgFindAndReplace = null;
            }

            base.Dispose(disposing);
        }

        private Block SelectedBlock
        {
            get { return m_block; }
        }

        /// <summary>
        /// Reports 0 for an empty tree or when no node has focus, even if the block still holds
        /// IDs; otherwise counts the visible selected rows.
        /// </summary>
        public Int32 SelectedNodesCount
        {
            get
            {
                if (this.VisibleNodesCount <= 0 || this.NodeWithFocus == null)
                {
                    return 0;
                }

                return this.SelectedBlock.SelectedNodesCount();
            }
        }

        /// <summary>
        /// While ChangeFocusedCell is moving the tree's FocusedNode, the block's start row is
        /// reported instead, so handlers that fire in the middle of the change see the target row.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode NodeWithFocus
        {
            get
            {
                if (IsFlagOn(flags.inChangeCellFocus))
                {
                    return base.GetNodeByVisibleIndex(m_block.CellStart.Row);
                }

                return FocusedNode;
            }

            // Toggles the node in the block through SingleRow(-1, -1) rather than replacing the
            // selection, then passes it to the form's setItemState with the isSelected mask.
            set
            {
                m_block.SingleRow(value, -1, -1);

                m_GBOMForm.setItemState(this, value, getSchemeIdIndex(), (uint)item_state.Normal, (uint)item_state_mask.isSelected);
            }
        }

        public int viewInShowModelData
        {
            get { return m_viewInShowModelData; }
            set { m_viewInShowModelData = value; }
        }

        /// <summary>
        /// Any positive view mode makes handler calls use scheme index 0. lockSelectedItems,
        /// doRenumber, reorderScheme's handler call and BuildSelection's enable check use
        /// m_schemeIdIndex directly instead.
        /// </summary>
        public int getSchemeIdIndex()
        {
            if (viewInShowModelData > 0)
            {
                return 0;
            }

            return m_schemeIdIndex;
        }

        /// <summary>
        /// Sets, clears and tests bits of m_flags. Passing a combined value affects all its bits,
        /// and IsFlagOn is then true if any of them is on.
        /// </summary>
        public void SetFlag(flags flag)
        {
            m_flags |= (uint)flag;
        }

        public void UnsetFlag(flags flag)
        {
            m_flags &= ~(uint)flag;
        }

        public bool IsFlagOn(flags flag)
        {
            return (m_flags & (uint)flag) != 0;
        }

        /// <summary>
        /// Moves the tree's own focused node and column to the block's start cell. The flag goes on
        /// first so beforeFocusNode accepts the move and NodeWithFocus reads from the block while
        /// FocusedNode changes. It is cleared at the end so later focus moves started by the tree
        /// are refused again.
        /// </summary>
        public void ChangeFocusedCell()
        {
            SetFlag(flags.inChangeCellFocus);

            int idxRow = GetVisibleIndexByNode(FocusedNode);
            // FocusedNode is touched only when the row differs, avoiding focus events that would
            // change nothing.
            if (idxRow != m_block.CellStart.Row)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode nodeForRow = GetNodeByVisibleIndex(m_block.CellStart.Row);
                // The drop-down editors are prepared for the new row unless the form is rebuilding
                // its view.
                if (!m_GBOMForm.InUpdateView)
                {
                    UpdateCellEditors(nodeForRow);
                }

                if (nodeForRow != null)
                {
                    this.FocusedNode = nodeForRow;
                }
            }

            // A missing focused column is treated as -1, so a block whose start column is -1
            // counts as already matching.
            int idxColumn = (FocusedColumn != null) ? FocusedColumn.VisibleIndex : -1;
            if (idxColumn != m_block.CellStart.Column)
            {
                FocusedColumn = GetColumnByVisibleIndex(m_block.CellStart.Column);
            }

            UnsetFlag(flags.inChangeCellFocus);
        }

        /// <summary>
        /// Text used by copy, search, capitalize and static quantities. Missing rows or columns and
        /// the Thumbnail column give an empty string. Dates use the grid's display text, so
        /// searches match what the user sees. Default BOM Structure turns the stored index into the
        /// combo item's description.
        /// </summary>
        private string GetRowCellValue(DevExpress.XtraTreeList.Nodes.TreeListNode row, DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            if (row == null || column == null)
            {
                return string.Empty;
            }

            if (column.FieldName == "Thumbnail")
            {
                return string.Empty;
            }

            if (column.ColumnType == typeof(DateTime))
            {
                return row.GetDisplayText(column);
            }

            object cell = row.GetValue(column);

            if (cell == null)
            {
                return string.Empty;
            }

            if (column.FieldName == "Default BOM Structure")
            {
                return BomStructureIdxToString(cell.ToString());
            }

            return cell.ToString();
        }

        /// <summary>
        /// Asks the handler for the focused cell's formula, passing the node's Item Order path and
        /// the column Tag parsed as an integer. The Tag must hold an integer string or
        /// Convert.ToInt32 throws. With no focused cell it returns 0 and an empty string; callers
        /// compare the result with RESULT_SUCCESS.
        /// </summary>
        public int FormulaFromFocusedCell(out string outStr)
        {
            DevExpress.XtraTreeList.Columns.TreeListColumn column = FocusedColumn;
            DevExpress.XtraTreeList.Nodes.TreeListNode row = NodeWithFocus;

            if (row == null || column == null)
            {
                outStr = string.Empty;
                return 0;
            }
            int[] path = ItemToPath(row);


            int ret = m_GBOMForm.bomMessageHandler.Formula(getSchemeIdIndex(),
                                                           path, 
                                                           column.FieldName,
                                                           Convert.ToInt32(column.Tag.ToString()),
                                                           out outStr);

            return ret;
        }


        /// <summary>
        /// Places the text without keeping it after the application exits, and retries up to 10
        /// times, 100 ms apart, when the clipboard is busy.
        /// </summary>
        public void CopyToClipboard()
        {
            Clipboard.SetDataObject(this.BuildClipboardString(), false, 10, 100);
        }

        /// <summary>
        /// Writes one line per visible selected row in visible order and one tab-separated field
        /// per column from Left to Right. When the handler reports a formula, the formula text is
        /// used instead of the value, so pasting reproduces formulas. No line break follows the
        /// last row. Example: rows 2 and 4 with columns 1..2 give a1 TAB b1 CRLF a2 TAB b2.
        /// </summary>
        private string BuildClipboardString()
        {
            int[] selectionIndexes = SelectedBlock.SelectionToSortedVisibleIndexes();

            // Only an initial capacity; the builder grows as needed, so a one-column block (width
            // 0 here) still works.
            StringBuilder clipboardstring = new StringBuilder(selectionIndexes.Length *
                (SelectedBlock.Right - SelectedBlock.Left) * 5);

            for (int i = 0; i < selectionIndexes.Length; i++)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode row = GetNodeByVisibleIndex(selectionIndexes[i]);
                for (int j = SelectedBlock.Left; j <= SelectedBlock.Right; j++)
                {
                    DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(j);
                    string outStr;
                    int[] path = ItemToPath(row);

                    int formulaSuccess = m_GBOMForm.bomMessageHandler.Formula(getSchemeIdIndex(),
                                                                              path,
                                                                              column.FieldName,
                                                                              Convert.ToInt32(column.Tag.ToString()),
                                                                              out outStr);
                    clipboardstring.Append(( formulaSuccess == RESULT_SUCCESS) 
                        ? outStr : GetRowCellValue(row, column));

                    if (j < SelectedBlock.Right)
                    {
                        clipboardstring.Append(CELL_DELIMITER);
                    }
                }

                if (i < selectionIndexes.Length - 1)
                {
                    clipboardstring.Append(LINE_DELIMITER);
                }
            }

            return clipboardstring.ToString();
        }

        /// <summary>
        /// Only text is pasted; a clipboard without a string format leaves the grid unchanged.
        /// </summary>
        public void PasteCells()
        {
            IDataObject obj = Clipboard.GetDataObject();
            String strToPaste = obj.GetData(DataFormats.StringFormat) as String;
            if (strToPaste == null)
            {
                return;
            }

            PasteCells(strToPaste, false);
        }

        /// <summary>
        /// Parses tab/CRLF text into a source grid and maps it onto the block by shape. An exact
        /// size match maps cell to cell, a single value fills every cell, a single row repeats down
        /// the rows, and a single column repeats across the columns. Any other shape may grow a
        /// one-cell block and retry, or else shows the dimension prompt unless Replace All is
        /// running. Part Number and Default BOM Structure cells are deferred to a second pass with
        /// BOM refresh suspended.
        /// </summary>
        private void PasteCells(string sourceData, bool bReplaceAll)
        {
            // A trailing CRLF, which spreadsheets add after the last row, would otherwise produce
            // an extra empty source row.
            if (sourceData.EndsWith(LINE_DELIMITER))
            {
                sourceData = sourceData.Remove(sourceData.Length - 2);
            }

            // CRLF is reduced to CR so rows split on a single character; a lone LF stays inside
            // the cell text.
            sourceData = sourceData.Replace(LINE_DELIMITER, "\r");


            Hashtable sourceValues = new Hashtable();
            string[] arrayRows = sourceData.Split("\r".ToCharArray());
            int sourceNodesCount = arrayRows.Length;
            int sourceColsCount = 0;

            // Rows may have different field counts. sourceColsCount is the widest row. In the
            // exact-size case, cells missing from shorter rows are simply left untouched.
            for (int i = 0; i < sourceNodesCount; i++)
            {
                string[] arrayColumns = arrayRows[i].Split("\t".ToCharArray());
                sourceColsCount = Math.Max(sourceColsCount, arrayColumns.Length);

                for (int j = 0; j < arrayColumns.Length; j++)
                {
                    sourceValues.Add(new GridCell(i, j), arrayColumns[j]);
                }
            }

            // get the selected nodes and the count of columns
            int[] selectedRows = SelectedBlock.SelectionToSortedVisibleIndexes();
            int selectedNodesCount = selectedRows.Length;
            int selectedColsCount = SelectedBlock.Right - SelectedBlock.Left + 1;

            // SortedList orders the target cells through GridCell.CompareTo, so writes happen row
            // by row, left to right.
            SortedList pastedCells = new SortedList(selectedNodesCount * selectedColsCount);

            // Exact match: source (i, j) goes to (selectedRows[i], Left + j). Example: a 2x3
            // source on 2 visible rows and columns 4..6 sends source (1,2) to (selectedRows[1],
            // 6).
            if ((selectedNodesCount == sourceNodesCount) && (selectedColsCount == sourceColsCount))
            {
                IDictionaryEnumerator valueE = sourceValues.GetEnumerator();
                while (valueE.MoveNext())
                {
                    GridCell sourceCell = valueE.Key as GridCell;
                    GridCell destCell = new GridCell(sourceCell);
                    destCell.Column += SelectedBlock.Left;
                    // Mapping through the sorted selected rows makes the paste follow the
                    // selection even when it has gaps.
                    destCell.Row = selectedRows[destCell.Row];

                    // Cells inside the drag-copy source are skipped, so the source keeps its own
                    // values.
                    if (m_dcblockSource == null || !m_dcblockSource.Contains(destCell))
                    {
                        pastedCells.Add(destCell, valueE.Value);
                    }
                }
            }
            else if ((sourceNodesCount == 1) && (sourceColsCount == 1))
            {
                // One value fills the whole block, e.g. "X" on rows [2,5] with columns 1..3 writes
                // six cells.
                string newValue = (string)sourceValues[new GridCell(0, 0)];

                for (int i = 0; i < selectedRows.Length; ++i)
                {
                    for (int j = SelectedBlock.Left; j <= SelectedBlock.Right; j++)
                    {
                        GridCell cellGrid = new GridCell(selectedRows[i], j);
                        if (m_dcblockSource == null || !m_dcblockSource.Contains(cellGrid))
                        {
                            pastedCells.Add(cellGrid, newValue);
                        }
                    }
                }
            }
            else if ((sourceNodesCount == 1) && (sourceColsCount == selectedColsCount))
            {
                // A one-row source as wide as the block is repeated on every selected row; column
                // j takes source field j - Left.
                for (int i = 0; i < selectedRows.Length; ++i)
                {
                    for (int j = SelectedBlock.Left; j <= SelectedBlock.Right; j++)
                    {
                        string newValue = (string)sourceValues[new GridCell(0, j - SelectedBlock.Left)];
                        GridCell cellGrid = new GridCell(selectedRows[i], j);
                        if (m_dcblockSource == null || !m_dcblockSource.Contains(cellGrid))
                        {
                            pastedCells.Add(cellGrid, newValue);
                        }
                    }
                }
            }
            else if ((sourceColsCount == 1) && (sourceNodesCount == selectedNodesCount))
            {
                // A one-column source with one value per selected row is spread across every block
                // column of that row.
                for (int i = 0; i < selectedRows.Length; ++i)
                {
                    for (int j = SelectedBlock.Left; j <= SelectedBlock.Right; j++)
                    {
                        string newValue = (string)sourceValues[new GridCell(i, 0)];
                        GridCell cellGrid = new GridCell(selectedRows[i], j);
                        if (m_dcblockSource == null || !m_dcblockSource.Contains(cellGrid))
                        {
                            pastedCells.Add(cellGrid, newValue);
                        }
                    }
                }
            }
            else
            {
                // Only a one-cell block may grow. If the source fits to the right of and below the
                // start cell, the end is moved to cover it and the paste retried, which then takes
                // the exact-size branch. Example: a 3x2 source at cell (4,1) in a grid of 10 rows
                // and 5 columns sets the end to (6,2), since 1+2 <= 5 and 4+3 <= 10.
                if (    (selectedNodesCount == 1)
                     && (selectedColsCount == 1)
                     && (SelectedBlock.Left + sourceColsCount <= this.VisibleColumns.Count)
                     && (SelectedBlock.TopRow + sourceNodesCount <= this.VisibleNodesCount))
                {
                    //
                    // Special case...if there happens to be lots of room to drop the paste, drop it...
                    //
                    GridCell newEndCell = new GridCell(SelectedBlock.CellStart);
                    newEndCell.Row += sourceNodesCount - 1;
                    newEndCell.Column += sourceColsCount - 1;
                    SelectedBlock.CellEnd = newEndCell;
                    PasteCells(sourceData, bReplaceAll);
                    return;
                }

                // Replace All pastes with bReplaceAll set, so shape mismatches there pass silently
                // and paste nothing.
                if (!bReplaceAll)
                {
                    m_GBOMForm.bomMessageHandler.DoBOMErrorPrompt((int)eBOMErrorPrompt.ePasteCellsDimensionError);
                }
            }

            SortedList capitalizedValuesPasted = new SortedList(selectedNodesCount * Math.Min(2, selectedColsCount));

            //
            // Before we apply the changes, let's check for any READONLY or protected items.
            // This isn't ideal because the state may change the second we do this evaluation,
            // but really, you can't expect to be able to change state and evaluate it in the
            // same Excel operation.
            //
            if (pastedCells.Count > 0)
            {
                // Read once for every handler call in the checks below.
                int schemeIdIndex = getSchemeIdIndex();
                IDictionaryEnumerator edictCheckReadOnly = pastedCells.GetEnumerator();
                // Stops at the first cell for which CheckReadOnlyProp returns RESULT_SUCCESS.
                while (edictCheckReadOnly.MoveNext())
                {
                    GridCell gridCellPasted = edictCheckReadOnly.Key as GridCell;
                    DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(gridCellPasted.Column);
                    DevExpress.XtraTreeList.Nodes.TreeListNode curNode = GetNodeByVisibleIndex(gridCellPasted.Row);
                    int[] curPath = ItemToPath(curNode);

                    if (m_GBOMForm.bomMessageHandler.CheckReadOnlyProp(schemeIdIndex,
                                                                       curPath,
                                                                       column.FieldName) == RESULT_SUCCESS)
                    {
                        break;
                    }
                }

                // Limits the material check to one handler report per paste: after the first
                // RESULT_SUCCESS, later Material cells are not sent.
                bool checkedBOMInvalidMaterialPrompt = false;
                // Rewinds the same enumerator for a second pass over the pasted cells.
                edictCheckReadOnly.Reset();
                while (edictCheckReadOnly.MoveNext())
                {
                    GridCell gridCellPasted = edictCheckReadOnly.Key as GridCell;
                    DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(gridCellPasted.Column);
                    //
                    // Special case...paste of materials requires that it refers to valid data...
                    // We'll just pop it up once per cell paste operation...
                    //

                    if (column.FieldName == "Material")
                    {
                        if (!checkedBOMInvalidMaterialPrompt)
                        {
                            // Path of the node the material drop-down was last set up for; before
                            // any setup the field is null and ItemToPath gives an empty path.
                            int[] curNodePath = ItemToPath(m_lastCachedNodeforMaterials);

                            DevExpress.XtraTreeList.Nodes.TreeListNode curNode = GetNodeByVisibleIndex(gridCellPasted.Row);
                            int[] curPath = ItemToPath(curNode);
                            if (m_GBOMForm.bomMessageHandler.CheckInvalidMaterial( schemeIdIndex,
                                                                                   curPath,
                                                                                   edictCheckReadOnly.Value.ToString(),
                                                                                   curNodePath) == RESULT_SUCCESS)
                            {
                                checkedBOMInvalidMaterialPrompt = true;
                            }
                        }
                    }
                    else if (column.FieldName == "Default BOM Structure")
                    {
                        // Won't allow individual paste of default BOM structure, but will allow
                        // for a mass dry-run replace all operation...
                        //
                        capitalizedValuesPasted.Add(gridCellPasted, edictCheckReadOnly.Value);
                    }
                    else if (column.FieldName == "Part Number")
                    {
                        // Won't allow individual paste of part numbers, but will allow
                        // for a mass dry-run replace all operation...
                        //
                        capitalizedValuesPasted.Add(gridCellPasted, edictCheckReadOnly.Value);
                    }
            
                }


                //
                // Get rid of disallowed single paste operations and defer them until the replace all operation
                // so that scheme dependent actions like item locking or en partnumbering physical part numbers can occur...
                //
                edictCheckReadOnly = capitalizedValuesPasted.GetEnumerator();
                // Drops the deferred cells from the first pass. SortedList finds keys through
                // CompareTo, so a new GridCell with the same row and column would match too.
                while (edictCheckReadOnly.MoveNext())
                {
                    pastedCells.Remove(edictCheckReadOnly.Key as GridCell);
                }
            }

            bool checkpoint = false;
            // Sorting is cleared before any value is written; with best fit on, clearSort also
            // queues a best fit for the next layout update.
            clearSort(this, null);
            checkpoint |= ChangeMultipleValues(pastedCells);
            // Deferred cells are written with the handler's BOM refresh suspended before and
            // resumed after.
            if (capitalizedValuesPasted.Count > 0)
            {
                m_GBOMForm.bomMessageHandler.SuspendBOMRequestRefresh(true);
                checkpoint |= ChangeMultipleValues(capitalizedValuesPasted);
                m_GBOMForm.bomMessageHandler.SuspendBOMRequestRefresh(false);
            }
            
            // AfterCellValueChanged runs at most once per paste, and only if some write reported a
            // change.
            if (checkpoint)
            {
                m_GBOMForm.AfterCellValueChanged(this);
            }
        }

        /// <summary>
        /// Writes each cell in key order. Cells that are read-only, locked or disabled are skipped,
        /// and so are values the cell's editor rejects. Returns true if any cellValueChanged call
        /// did.
        /// </summary>
        private bool ChangeMultipleValues(SortedList values)
        {
            bool checkpoint = false;

            IDictionaryEnumerator patten = values.GetEnumerator();
            while (patten.MoveNext())
            {
                GridCell grid = patten.Key as GridCell;
                if (CellIsNotReadOnly(grid))
                {
                    DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(grid.Column);
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(grid.Row);
                    if (StringValid(column, node, patten.Value.ToString()))
                    {
                        checkpoint |= cellValueChanged(node,
                                                       column,
                                                       patten.Value);
                    }
                }
            }

            return checkpoint;
        }

        /// <summary>
        /// Checks text against the editor that ColumnEditor chooses for the cell; columns without
        /// one accept anything. The structure combo accepts a description or an index within its
        /// items, the date and calc editors need parseable text, and the design-state, material and
        /// yes/no combos need one of their items.
        /// </summary>
        private bool StringValid(DevExpress.XtraTreeList.Columns.TreeListColumn column, DevExpress.XtraTreeList.Nodes.TreeListNode node, string newVal)
        {
            RepositoryItem editor = ColumnEditor(column, node);

            if (editor == null)
            {
                return true;
            }

            // Example with three structure items: a matching description passes before any number
            // parsing, "2" passes, and "3", "-1" or "abc" fail.
            if (editor.Name == "bomStructureImageComboBox")
            {
                string idx = BomStructureStringToIdx(newVal);
                if (!string.IsNullOrEmpty(idx))
                {
                    return true;
                }

                Int32 ret = 0;
                try
                {
                    ret = Convert.ToInt32(newVal);
                }
                catch (System.FormatException except)
                {
                    System.Console.WriteLine("Convert.ToInt32() caused {0}.", except);
                    return false;
                }
                catch (System.OverflowException except)
                {
                    System.Console.WriteLine("Convert.ToInt32() caused {0}.", except);
                    return false;
                }

                // Valid indexes run from 0 to the item count minus one.
                RepositoryItemImageComboBox comboBox = editor as RepositoryItemImageComboBox;
                if (ret < 0 || ret >= comboBox.Items.Count)
                {
                    return false;
                }
            }
            else if (editor.Name == "bomUnitPopupContainerEdit")
            {
                //
                // Prevented from typing garbage given the inconsistent LOV...
                //
            }
            else if (editor.Name == "bomDesignStateEditor")
            {
                // The value must equal one of the combo's items.
                RepositoryItemComboBox comboBox = editor as RepositoryItemComboBox;
                if (!comboBox.Items.Contains(newVal))
                {
                    return false;
                }
            }
            else if (editor.Name == "bomParamPopupContainerEdit")
            {
                //
                // Prevented from typing garbage given the inconsistent LOV...
                //
            }
            else if (editor.Name == "bomMaterialComboBox")
            {
                RepositoryItemComboBox comboBox = editor as RepositoryItemComboBox;
                if (!comboBox.Items.Contains(newVal))
                {
                    return false;
                }
            }
            else if (editor.Name == "bomDateEditor")
            {
                try
                {
                    // Parsing alone is not enough: ToFileTime throws ArgumentOutOfRangeException
                    // for times before 1601, and cellValueChanged makes the same conversion.
                    DateTime ret = DateTime.Parse(newVal);
                    ret.ToLocalTime().ToFileTime();
                }
                catch (System.FormatException except)
                {
                    System.Console.WriteLine("DateTime.Parse() caused {0}.", except);
                    return false;
                }
                catch (ArgumentOutOfRangeException except)
                {
                    System.Console.WriteLine("DateTime.ToFileTime() caused {0}.", except);
                    return false;
                }
            }
            else if (editor.Name == "bomCalcEditor")
            {
                try
                {
                    // Only checks that the text converts to a double; the value itself is not used
                    // here.
                    double Double = Convert.ToDouble(newVal);
                }
                catch (System.FormatException except)
                {

                    System.Console.WriteLine("Convert.ToDouble() caused {0}.", except);
                    return false;
                }
            }
            else if (editor.Name == "bomYesNoEditor")
            {
                // Same item check as the design-state and material combos.
                RepositoryItemComboBox comboBox = editor as RepositoryItemComboBox;
                if (!comboBox.Items.Contains(newVal))
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Turns a stored index into the structure combo's description, e.g. "1" gives item 1's
        /// description. Non-numeric text or an index outside the item list gives an empty string.
        /// </summary>
        private string BomStructureIdxToString(string idx)
        {
            int ret = 0;
            try
            {
                ret = Convert.ToInt32(idx);
            }
            catch (System.FormatException except)
            {
                System.Console.WriteLine("Convert.ToInt32() caused {0}.", except);
                return string.Empty;
            }

            RepositoryItemImageComboBox comboBox = m_GBOMForm.bomStructureImageComboBox;
            if (ret < 0 || ret >= comboBox.Items.Count)
            {
                return string.Empty;
            }

            ImageComboBoxItem item = comboBox.Items.GetItem(ret);
            if (item == null)
            {
                return string.Empty;
            }

            return item.Description;
        }

        /// <summary>
        /// Reverse lookup by exact description, returning the item's Value as text. It returns an
        /// empty string when nothing matches, which StringValid and cellValueChanged treat as "not
        /// a description".
        /// </summary>
        private string BomStructureStringToIdx(string name)
        {
            RepositoryItemImageComboBox comboBox = m_GBOMForm.bomStructureImageComboBox;
            for (int i = 0; i < comboBox.Items.Count; ++i)
            {
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item = comboBox.Items[i];
                if (item.Description == name)
                {
                    return item.Value.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Upper-cases every writable cell in the block except Base Unit and columns related to
        /// Total Quantity. The first formula cell found shows a single prompt. If it is declined,
        /// every later formula cell is left alone while plain cells are still changed.
        /// </summary>
        public void CapitalizeCells()
        {
            bool checkpoint = false;
            bool promptDone = false;
            bool formulas = true;
            int[] selectionIndexes = SelectedBlock.SelectionToSortedVisibleIndexes();
            for (int i = 0; i < selectionIndexes.Length; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode row = GetNodeByVisibleIndex(selectionIndexes[i]);
                // The path is computed once per row and reused for each column's formula query.
                int[] path = ItemToPath(row);
                for (int j = SelectedBlock.Left; j <= SelectedBlock.Right; ++j)
                {
                    GridCell gridCell = new GridCell(selectionIndexes[i], j);
                    if (CellIsNotReadOnly(gridCell))
                    {
                        DevExpress.XtraTreeList.Columns.TreeListColumn updateColumn = GetColumnByVisibleIndex(j);
                        if (updateColumn.FieldName != "Base Unit" && 
                            !BOMTreeTools.relatedColumnName(updateColumn, "Total Quantity"))
                        {                            
                            string source = GetRowCellValue(row, updateColumn);
                            bool isFormula = false;
                            string outStr;
                            int formulaSuccess = m_GBOMForm.bomMessageHandler.Formula( getSchemeIdIndex(),
                                                                                       path,
                                                                                       updateColumn.FieldName,
                                                                                       Convert.ToInt32(updateColumn.Tag.ToString()),
                                                                                       out outStr);
                            if (formulaSuccess == RESULT_SUCCESS)
                            {
                                // A cell counts as a formula only when the handler's formula text
                                // differs from the shown value; a formula equal to its value is
                                // treated as plain text.
                                if (outStr != source)
                                {
                                    isFormula = true;
                                    if (!promptDone)
                                    {
                                        promptDone = true;
                                        int pr = m_GBOMForm.bomMessageHandler.DoBOMErrorPrompt((int)eBOMErrorPrompt.eCapitalizeFormulas);
                                        if (pr != PROMPT_PROCEED)
                                        {
                                            formulas = false;
                                        }
                                    }
                                }
                            }
                            
                            if (formulas || !isFormula)
                            {
                                // Unchanged text, such as numbers or text already in upper case,
                                // is not written.
                                string upper = source.ToUpper();
                                if (upper.CompareTo(source) != 0)
                                {
                                    if (StringValid(updateColumn, row, upper))
                                    {
                                        checkpoint |= cellValueChanged(row, updateColumn, upper);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // One AfterCellValueChanged for the whole operation, only when something changed.
            if (checkpoint)
            {
                m_GBOMForm.AfterCellValueChanged(this);
            }
        }

        public void ClearCell()
        {
            // Only a single cell is cleared; wider blocks or several rows return without change.
            if ((SelectedBlock.Left != SelectedBlock.Right) || (SelectedBlock.SelectedNodesCount() != 1))
            {
                //
                // Don't clear cells for blocks.  That feature could get every out of hand quickly.
                //
                return;
            }

            // With one selected row, TopRow is that row.
            int nodeToClearVisibleRow = SelectedBlock.TopRow;
            GridCell clearableCell = new GridCell(nodeToClearVisibleRow, SelectedBlock.Left);
            if (CellIsNotReadOnly(clearableCell))
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(clearableCell.Row);
                DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(clearableCell.Column);
                // The editor's default decides what clearing means; a null default leaves the cell
                // as it is.
                object newVal = DefaultValue(column, node);
                if (newVal != null)
                {
                    cellValueChanged(node, column, newVal);
                    m_GBOMForm.AfterCellValueChanged(this);
                }
            }
        }

        /// <summary>
        /// Plain text columns clear to an empty string, date editors to DateTime.MinValue (which
        /// cellValueChanged sends as file time 0), and calc editors to 0.0. Every other editor
        /// returns null, so ClearCell does nothing for it.
        /// </summary>
        private object DefaultValue(DevExpress.XtraTreeList.Columns.TreeListColumn column, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            RepositoryItem editor = ColumnEditor(column, node);
            if (editor == null)
            {
                return string.Empty;
            }

            if (editor.Name == "bomStructureImageComboBox")
            {
                // cannot clear this since it controls whether the node can have children or not...
                return null;
            }
            else if (editor.Name == "bomUnitPopupContainerEdit")
            {
                // cannot clear this since it adds columns to the scheme...
                return null;
            }
            else if (editor.Name == "bomDesignStateEditor")
            {
                // cannot clear this since it is defined in the scheme and we don't want to deal with null...
                return null;
            }
            else if (editor.Name == "bomParamPopupContainerEdit")
            {
                // cannot clear this since it adds columns to the scheme...
                return null;
            }
            else if (editor.Name == "bomMaterialComboBox")
            {
                // cannot clear this since it is defined in the scheme and we don't want to deal with null...
                return null;
            }
            else if (editor.Name == "bomDateEditor")
            {
                return DateTime.MinValue;
            }
            else if (editor.Name == "bomCalcEditor")
            {
                return 0.0;
            }
            else if (editor.Name == "bomYesNoEditor")
            {
                return null;
            }
            
            return null;
        }

        /// <summary>
        /// Static so the form can point the shared dialog at whichever tree is now active; does
        /// nothing while the dialog is closed.
        /// </summary>
        public static void selectedIndexChanged(TreeListBlockSelector treeList)
        {
            if (m_dlgFindAndReplace == null)
            {
                return; // the find and replace dialog is not open...
            }

            m_dlgFindAndReplace.ChangeDriver(treeList);
        }

        public void CloseFindAndReplaceDialog()
        {
            if (m_dlgFindAndReplace != null)
            {
                m_dlgFindAndReplace.Close();
                m_dlgFindAndReplace = null;
            }
        }

        public void Find()
        {
            FindAndReplace(false);
        }

        public void Replace()
        {
            FindAndReplace(true);
        }

        /// <summary>
        /// Seeds the dialog with the focused cell's text, falling back to row 0 and column 0. A new
        /// dialog is shown with ShowDialog, so OnFindAndReplaceClosed runs after it closes. If the
        /// dialog already exists, only its text and mode are updated and it is activated.
        /// </summary>
        private void FindAndReplace(bool bReplace)
        {
            int nVisibleIndex = this.GetVisibleIndexByNode(NodeWithFocus);
            int idxRow = (nVisibleIndex == -1) ? 0 : nVisibleIndex;
            int idxColumn = (m_block.CellStart.Column == -1) ? 0 : m_block.CellStart.Column;
            DevExpress.XtraTreeList.Nodes.TreeListNode row = GetNodeByVisibleIndex(idxRow);
            DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(idxColumn);
            string selCellText = GetRowCellValue(row, column);

            if (m_dlgFindAndReplace == null)
            {

                Form form = this.FindForm();
                // The dialog is built with the owning form and this tree; the remaining arguments
                // go to its constructor as given.
                m_dlgFindAndReplace = new GridSelectorFindAndReplaceDialog(form, this, bReplace, selCellText, false, true);

                m_dlgFindAndReplace.StatusComboSearchVisible = false;

                m_dlgFindAndReplace.ShowDialog(form);

                OnFindAndReplaceClosed();
            }
            else
            {
                m_dlgFindAndReplace.FindText = selCellText;
                if (bReplace)
                {
                    m_dlgFindAndReplace.IsReplaceDialog = true;
                }

                m_dlgFindAndReplace.Activate();
            }
        }

        /// <summary>
        /// Keeps the last search text and case setting for F3, drops the shared dialog, then moves
        /// the tree's focus to the cell the searches left the block on.
        /// </summary>
        void OnFindAndReplaceClosed()
        {
            m_lastFindText = m_dlgFindAndReplace.FindText;
            m_bLastMatchCase = m_dlgFindAndReplace.MatchCase;

            m_dlgFindAndReplace = null;
            this.ChangeFocusedCell();
            m_GBOMForm.Focus();
        }

        /// <summary>
        /// Searches from the focused cell. A hit collapses the block onto the found cell, focuses
        /// it and redraws; a miss shows the not-found prompt.
        /// </summary>
        public void OnFind(string searchText, bool bMatchCase, bool bSearchDown)
        {
            int idxRowFound = -1;
            int idxColumnFound = -1;
            bool bFound = FindNextCell(searchText, bMatchCase, bSearchDown, ref idxRowFound, ref idxColumnFound);
            if (bFound)
            {
                m_block.CellStart = new GridCell(idxRowFound, idxColumnFound);
                m_block.CellEnd = m_block.CellStart;
                ChangeFocusedCell();
                InvalidateBlock();
            }
            else
            {
                m_GBOMForm.bomMessageHandler.DoBOMErrorPrompt((int)eBOMErrorPrompt.eSearchTextNotFound);
            }
        }

        /// <summary>
        /// Walks cells from the one after the start cell (before it when searching up), column by
        /// column and then node by node in the order FindNodeCollector gives. It stops at the first
        /// match, when NextNode or PrevNode returns null, or on reaching the start cell again. A -1
        /// row or column means start from the focused cell. OnReplace passes the replaced cell so
        /// the walk continues past it.
        /// </summary>
        protected bool FindNextCell(string searchText, bool bMatchCase, bool bSearchDown, ref int idxRowFound, ref int idxColumnFound)
        {
            //
            // If the control doesn't have any rows, don't bother finding anything...
            //

            if (VisibleNodesCount == 0)
            {
                return false;
            }

            //
            // Resolve starting cell for the search operation...
            //

            int nVisibleIndex = this.GetVisibleIndexByNode(NodeWithFocus);
            // A -1 from the caller falls back to the focused cell's row and the block's start
            // column.
            int startRowIndex = (idxRowFound == -1) ? nVisibleIndex : idxRowFound;
            int startColumnIndex = (idxColumnFound == -1) ? m_block.CellStart.Column : idxColumnFound;
            DevExpress.XtraTreeList.Nodes.TreeListNode startRowNode = GetNodeByVisibleIndex(startRowIndex);

            if (startRowNode == null)
            {
                return false;
            }

            //
            // We conceptually iterate from the start cell through the rows in the down
            // direction and then from the top of the list through the start cell row.
            // This will produce a search algorithm that opens search results at the top first
            // and then follows the column order down and then through a row...
            //

            FindNodeCollector nodesCollector = new FindNodeCollector(m_GBOMForm);
            // Collects the node order used for stepping between nodes.
            NodesIterator.DoOperation(nodesCollector);

            //
            // We begin by considering the starting point as though it were a source
            // for subsequent column indexes...
            //
            DevExpress.XtraTreeList.Nodes.TreeListNode rowToSearch = startRowNode;
            // Starts one column away from the start cell, so the start cell itself is tested only
            // if the walk gets back to it.
            int idxColumn = startColumnIndex + 1;

            //
            // We'll iterate through the node depth first until one of the search 
            // operations returns that a node has been returned.
            //

            bool bFound = false;

            //
            // Iterate from start cell through the rows...
            //


            if (!bSearchDown)
            {
                idxColumn = startColumnIndex - 1;
            }


            while (true)
            {
                if(!bSearchDown)
                {
                    //
                    // If we've gone off to the left...
                    //
                    if (idxColumn < 0)
                    {
                        // Going left past column 0 continues from the last column of the previous
                        // node.
                        idxColumn = (this.VisibleColumns.Count - 1);
                        //
                        // Iterate to the next earlier node...
                        //

                        rowToSearch = nodesCollector.PrevNode(rowToSearch);
                        if (rowToSearch == null)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //
                    // If we've gone off the right...
                    //
                    if (idxColumn >= this.VisibleColumns.Count)
                    {
                        //
                        // Go to the leftmost column on the next node...
                        //

                        idxColumn = 0;

                        //
                        // Iterate to the next node...
                        //

                        rowToSearch = nodesCollector.NextNode(rowToSearch);

                        //
                        // If we've iterated to the end of the line and not found what we're looking for,
                        // return that we've finished our search...
                        //

                        if (rowToSearch == null)
                        {
                            return false;
                        }
                    }
                }

                //
                // Do the actual search and return if found...
                //

                bFound = FindTextInCell(rowToSearch, this.VisibleColumns[idxColumn], searchText, bMatchCase);
                if (bFound)
                {
                    //
                    // Get the index of our search results since the search returns a node
                    // suitable for quick direct comparison to the internal search row...
                    //

                    idxRowFound = GetVisibleIndexByNode(rowToSearch);
                    // A node without a visible index is made visible first, so the caller gets a
                    // row it can select.
                    if (idxRowFound == -1)
                    {
                        //
                        // The node is not visible...we need to make an adjustment
                        // so that we can select it...
                        //
                        MakeNodeVisible(rowToSearch);
                        idxRowFound = GetVisibleIndexByNode(rowToSearch);
                    }
                    idxColumnFound = idxColumn;
                    break;
                }

                //
                // If we didn't find anything, go to the start cell and iterate through the nodes
                // until we are back where we started.  Note, this could be a little problematic
                // where a column may be changing values while we're doing this...?
                //

                if (idxColumn == startColumnIndex)
                {
                    // Back at the start cell after testing it: the search ends without a match.
                    if (rowToSearch == startRowNode)
                    {
                        break;
                    }
                }

                //
                // Go one column to the right...
                //

                if(bSearchDown)
                {
                    ++idxColumn;
                }
                else
                {
                    --idxColumn;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Resolves visible coordinates to a node and column for the overload below.
        /// </summary>
        protected bool FindTextInCell(GridCell cell, string searchText, bool bMatchCase)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(cell.Row);
            DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(cell.Column);
            return FindTextInCell(node, column, searchText, bMatchCase);
        }

        /// <summary>
        /// A case-insensitive search upper-cases both strings. An empty search matches only empty
        /// cells. Boolean columns match only when the search is TRUE or FALSE and equals the cell
        /// text, ignoring case, so "RU" never matches "True". Other columns match on any substring.
        /// </summary>
        protected bool FindTextInCell(DevExpress.XtraTreeList.Nodes.TreeListNode row, DevExpress.XtraTreeList.Columns.TreeListColumn column, string searchText, bool bMatchCase)
        {
            string outval = GetRowCellValue(row, column);

            if (!bMatchCase)
            {
                searchText = searchText.ToUpper();
                outval = outval.ToUpper();
            }

            // Example: searching "" finds blank cells but skips every filled one.
            if (string.IsNullOrEmpty(searchText) &&
                 !string.IsNullOrEmpty(outval))
            {
                return false;
            }

            bool bFound = false;

            //
            // If the column is strongly typed as a boolean value, be very careful not to search
            // a string as that will produce unexpected results and mess people up... Only search
            // text containing the BOOL representation...
            //

            if (column.ColumnType == typeof(bool))
            {
                bool searchableValue = String.Compare(searchText, "TRUE", true) == 0 ||
                                       String.Compare(searchText, "FALSE", true) == 0;

                if (searchableValue && String.Compare(outval, searchText, true) == 0)
                {
                    bFound = true;
                }
            }
            else if (outval.IndexOf(searchText) != -1)
            {
                bFound = true;
            }

            return bFound;
        }

        /// <summary>
        /// Replaces inside the focused cell, then moves to the next match. The search text is
        /// matched literally and the result is pasted back through PasteCells on a one-cell block,
        /// so read-only, validation and deferral rules apply. Formula cells ask for confirmation
        /// every time.
        /// </summary>
        public void OnReplace(string searchText, bool bMatchCase, bool bSearchDown, string replaceText)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = this.NodeWithFocus;
            DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(m_block.CellStart.Column);
            int visiRow = this.GetVisibleIndexByNode(node);
            int visiColumn = column.VisibleIndex;
            string outval = GetRowCellValue(node, column);
            string curText = searchText;
            // For boolean columns the cell's own text becomes the pattern, so the whole value is
            // replaced.
            if (column.ColumnType == typeof(bool))
            {
                curText = outval;
            }

            //
            // Before we replace the value of the input...allow our yuser a shot to verify important
            // replacements if we're performing a formula replacement...
            //

            bool bFormula = false;
            string outStr;
            int[] path = ItemToPath(node);
            // The formula test here mirrors CapitalizeCells: the formula text differing from the
            // shown value marks a formula.
            int formulaSuccess = m_GBOMForm.bomMessageHandler.Formula(getSchemeIdIndex(),
                                                                      path,
                                                                      column.FieldName,
                                                                      Convert.ToInt32(column.Tag.ToString()),
                                                                      out outStr);
            if (formulaSuccess == RESULT_SUCCESS)
            {
                if (outStr != outval)
                {
                    bFormula = true;
                }
            }

            try
            {
                // The case option is read from the dialog itself rather than from bMatchCase.
                RegexOptions rxo = m_dlgFindAndReplace.MatchCase ? 0 : RegexOptions.IgnoreCase;
                // Regex.Escape makes the search text literal, so characters such as '.' or '('
                // match only themselves.
                if (System.Text.RegularExpressions.Regex.IsMatch(outval, System.Text.RegularExpressions.Regex.Escape(curText), rxo))
                {
                    bool doIt = true;
                    if (bFormula)
                    {
                        int pr = m_GBOMForm.bomMessageHandler.DoBOMErrorPrompt((int)eBOMErrorPrompt.eReplaceInFormulas);
                        if (pr != PROMPT_PROCEED)
                        {
                            doIt = false;
                        }
                    }

                    if (!bFormula || doIt)
                    {
                        outval = System.Text.RegularExpressions.Regex.Replace(outval, System.Text.RegularExpressions.Regex.Escape(curText), replaceText, rxo);
                        // Collapses the block onto this cell so PasteCells writes exactly one
                        // cell.
                        m_block.CellStart = new GridCell(visiRow, visiColumn);
                        m_block.CellEnd = m_block.CellStart;

                        this.PasteCells(outval, false);
                    }
                }
            }
            catch (System.OutOfMemoryException)
            {
            }

            // The next search starts from the current cell whether or not a replacement was made.
            int nextRow = visiRow;
            int nextColumn = visiColumn;
            bool bFound = FindNextCell(searchText, bMatchCase, bSearchDown, ref nextRow, ref nextColumn);
            if (bFound)
            {
                m_block.CellStart = new GridCell(nextRow, nextColumn);
                m_block.CellEnd = m_block.CellStart;
                this.ChangeFocusedCell();
                InvalidateBlock();
            }
        }

        /// <summary>
        /// Replaces in every matching writable cell of the area from GetReplaceAllBlock. Each cell
        /// is written by moving the block onto it and pasting with bReplaceAll set, which silences
        /// dimension prompts. One prompt covers every formula cell. BeginSort and EndSort bracket
        /// the loop, and afterwards the block and focus return to the starting cell.
        /// </summary>
        public void OnReplaceAll(string searchText, bool bMatchCase, string replaceText)
        {
            //
            // To avoid explicit prompts respond for formula capitalization or replacing 
            // formulas on a single cell basis, handle it here by allowing to replace individually..
            //

            bool formulas = true;
            bool promptDone = false;
            int visibleRowIndex = this.GetVisibleIndexByNode(this.NodeWithFocus);
            int visibleColIndex = m_block.CellStart.Column;
            
            //
            // Evaluate the area where we're doing our replaces...
            //
            Block replaceAll = GetReplaceAllBlock();

            base.BeginSort();
            int[] selectionIndexes = replaceAll.SelectionToSortedVisibleIndexes();
            for (int i = 0; i < selectionIndexes.Length; ++i)
            {
                //
                // Only look at cells in update if they can contain the data we're looking for...
                //
                for (int j = replaceAll.Left; j <= replaceAll.Right; j++)
                {
                    if (FindTextInCell(new GridCell(selectionIndexes[i], j), searchText, bMatchCase))
                    {

                        // CellStart drops the old rows and keeps this one; CellEnd on the same
                        // cell keeps the block to one cell.
                        m_block.CellStart = new GridCell(selectionIndexes[i], j);
                        m_block.CellEnd = m_block.CellStart;
                        if (CellIsNotReadOnly(m_block.CellStart))
                        {
                            DevExpress.XtraTreeList.Nodes.TreeListNode row = GetNodeByVisibleIndex(selectionIndexes[i]);
                            DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(j);
                            string src = GetRowCellValue(row, column);
                            string curText = searchText;
                            if (column.ColumnType == typeof(bool))
                            {
                                curText = src;
                            }

                            bool isFormula = false;
                            int[] path = ItemToPath(row);
                            string outStr;
                            int formulaSuccess = m_GBOMForm.bomMessageHandler.Formula(getSchemeIdIndex(),
                                                                      path,
                                                                      column.FieldName,
                                                                      Convert.ToInt32(column.Tag.ToString()),
                                                                      out outStr);
                            if (formulaSuccess == RESULT_SUCCESS)
                            {
                                if (outStr != src)
                                {
                                    isFormula = true;
                                    if (!promptDone)
                                    {
                                        promptDone = true;
                                        int pr = m_GBOMForm.bomMessageHandler.DoBOMErrorPrompt((int)eBOMErrorPrompt.eReplaceInFormulas);
                                        if (pr != PROMPT_PROCEED)
                                        {
                                            formulas = false;
                                        }
                                    }
                                }
                            }

                            if (formulas || !isFormula)
                            {
                                try
                                {
                                    // This path uses the bMatchCase argument rather than the
                                    // dialog's setting.
                                    RegexOptions rxo = bMatchCase ? 0 : RegexOptions.IgnoreCase;
                                    src = System.Text.RegularExpressions.Regex.Replace(src, System.Text.RegularExpressions.Regex.Escape(curText), replaceText, rxo);
                                    PasteCells(src, true);
                                }
                                catch (System.OutOfMemoryException)
                                {
                                }
                            }
                        }
                    }
                }
            }

            base.EndSort();
            // Restores the cell that had focus when Replace All started.
            m_block.CellStart = new GridCell(visibleRowIndex, visibleColIndex);
            m_block.CellEnd = m_block.CellStart;
            
            this.ChangeFocusedCell();
            InvalidateBlock();
        }

        /// <summary>
        /// An empty selection, or one row in one column, means "everything": a block from (0,0) to
        /// the last visible row and column. Otherwise a copy of the current block is returned, so
        /// moving m_block during Replace All does not change the area.
        /// </summary>
        private Block GetReplaceAllBlock()
        {
            int[] rows = this.SelectedBlock.SelectionToSortedVisibleIndexes();
            Block replaceBlock = null;
            if (m_block == null || 
                (rows.Length <= 1 && m_block.Left == m_block.Right)
               )
            {
                replaceBlock  = new Block(this, new GridCell(0, 0));
                // CellEnd rebuilds the rows from row 0 to the last visible row.
                replaceBlock.CellEnd = new GridCell(VisibleNodesCount - 1, VisibleColumns.Count - 1);
            }
            else
            {
                replaceBlock = new Block(m_block);
            }

            return replaceBlock;
        }

        /// <summary>
        /// Draws block cells with a darker background and black 2-pixel borders on the block's
        /// outer edges. It also draws the drag-copy handle at the bottom-right of a gapless block.
        /// </summary>
        public void OnGridCustomDrawCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            GridCell cell = new GridCell(this.GetVisibleIndexByNode(e.Node),
                                         e.Column.VisibleIndex);

            if (SelectedBlock.Contains(cell))
            {
                // The focused cell keeps its normal colour, so it stands out inside the block.
                if (e.Node != NodeWithFocus ||
                    e.Column != FocusedColumn)
                {
                    // Each RGB channel is lowered by 0x20 where possible, e.g. a white 255,255,255
                    // window becomes 223,223,223. Channels below 0x20 stay as they are.
                    byte val = 0x20;
                    Color color = e.Appearance.Options.UseBackColor ?
                        e.Appearance.BackColor : SystemColors.Window;

                    color = Color.FromArgb((color.R >= val) ? color.R - val : color.R,
                                           (color.G >= val) ? color.G - val : color.G,
                                           (color.B >= val) ? color.B - val : color.B);

                    e.Appearance.BackColor = color;
                }

                e.Appearance.DrawBackground(e.Graphics, e.Cache, e.Bounds);

                // The appearance is reset after drawing so the next cell does not inherit the
                // darkened colour.
                e.Appearance.BackColor = base.Appearance.Row.BackColor;
                e.Appearance.Options.UseBackColor = false;

                // A top border is drawn where the row above is not selected. Because BetweenNodes
                // tests membership, every separate run in a Ctrl selection gets its own borders.
                if (!SelectedBlock.BetweenNodes(cell.Row - 1))
                {
                    e.Graphics.FillRectangle(Brushes.Black, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, 2);
                }

                if (!SelectedBlock.BetweenNodes(cell.Row + 1))
                {
                    e.Graphics.FillRectangle(Brushes.Black, e.Bounds.Left, e.Bounds.Bottom - 2, e.Bounds.Width, 2);
                }

                // Left and right borders come from the column range, so they are drawn on every
                // selected row.
                if (cell.Column == SelectedBlock.Left)
                {
                    e.Graphics.FillRectangle(Brushes.Black, e.Bounds.Left, e.Bounds.Top, 2, e.Bounds.Height);
                }

                if (cell.Column == SelectedBlock.Right)
                {
                    e.Graphics.FillRectangle(Brushes.Black, e.Bounds.Right - 2, e.Bounds.Top, 2, e.Bounds.Height);
                }

                // The handle appears only on a gapless block at its bottom row and right column,
                // and only when the block has one row or one column.
                if (SelectedBlock.IsSingleBlock() && cell.Row == SelectedBlock.BottomRow && cell.Column == SelectedBlock.Right)
                {
                    // 
                    // There is no indicator here when we are doing a West East drag copy...
                    // That only supports drag copy where the drag/drop begins in the column
                    // on the left most or always selected column...
                    // 
                    if (SelectedBlock.SelectedNodesCount() <= 1 || SelectedBlock.Right == SelectedBlock.Left)
                    {
                        // A 4x4 square inside the cell's bottom-right corner, kept for hit testing
                        // in mouse-down and mouse-move.
                        m_rectDragCopyIndicator = new Rectangle(e.Bounds.Right - 4, e.Bounds.Bottom - 4, 4, 4);
                        e.Graphics.FillRectangle(Brushes.Black, m_rectDragCopyIndicator);
                    }
                }

                //
                // Draw thin lines at group column separators above and below selection...
                //

                if (SelectedBlock.BetweenNodes(cell.Row - 1) && 0 == cell.Column)
                {
                    // Probes a point just above this cell's right edge. When the cell above starts
                    // at a different x because of another indent level, a 1-pixel line bridges the
                    // gap between the two left edges, so the tree column's border looks
                    // continuous.
                    DevExpress.XtraTreeList.TreeListHitInfo hitAboveLeftNode = CalcHitInfo(new Point(e.Bounds.Right - 2, e.Bounds.Top - 2));
                    int nDelta = System.Math.Abs(hitAboveLeftNode.Bounds.Left - e.Bounds.Left);
                    if (nDelta > 0 && hitAboveLeftNode.HitInfoType == HitInfoType.Cell)
                    {
                        e.Graphics.FillRectangle(Brushes.Black, System.Math.Min(hitAboveLeftNode.Bounds.Left, e.Bounds.Left), (e.Bounds.Top - 1), (nDelta + 2), 1);
                    }
                }
            }
        }

        /// <summary>
        /// Arrow, Home/End and page keys move the block's end cell. Without Shift the start
        /// follows, collapsing the block to one cell; with Shift the block grows from the anchor.
        /// Ctrl+C or Ctrl+Insert, Ctrl+V, Delete, Ctrl+F, Ctrl+H and F3 run copy, paste, clear and
        /// search. Escape closes the owning form.
        /// </summary>
        public void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // While the mouse is captured, keys are swallowed unless a column, row or column-edge
            // drag is running, in which case they are left unhandled.
            if (Capture)
            {
                // while we are dragging, some operations are not allowed
                if ((!IsFlagOn(flags.columnDrag)) &&
                    (!IsFlagOn(flags.rowDrag)) &&
                    (!IsFlagOn(flags.columnEdgeDrag)))
                {
                    e.Handled = true;
                }
                return;
            }

            bool checkpoint = false;
            bool handled = false;

            // Without Shift the move starts from the anchor; with Shift it starts from the current
            // end, so repeated Shift+arrow keeps extending.
            GridCell curgrid = ModifierKeys != Keys.Shift ?
                                m_block.CellStart : m_block.CellEnd;

            GridCell newgrid = new GridCell();

            switch (e.KeyCode)
            {
                case Keys.Up:
                    {
                        // Clamped at the first row.
                        int curRow = (curgrid.Row == 0) ? 0 : curgrid.Row - 1;
                        newgrid = new GridCell(curRow, curgrid.Column);
                        m_block.CellEnd = newgrid;
                        checkpoint = true;
                        break;
                    }

                case Keys.Down:
                    {
                        // Clamped at the last visible row.
                        int curRow = (curgrid.Row == (VisibleNodesCount - 1)) ? curgrid.Row : curgrid.Row + 1;
                        newgrid = new GridCell(curRow, curgrid.Column);
                        m_block.CellEnd = newgrid;
                        checkpoint = true;
                        break;
                    }

                case Keys.Left:
                    {
                        // Ctrl+Left returns before e.Handled is set, leaving the key to the base
                        // control.
                        if (ModifierKeys == Keys.Control)
                        {
                            return;
                        }

                        int curColumn = (curgrid.Column == 0) ? 0 : curgrid.Column - 1;
                        newgrid = new GridCell(curgrid.Row, curColumn);
                        m_block.CellEnd = newgrid;
                        checkpoint = true;
                        break;
                    }

                case Keys.Right:
                    {
                        // Ctrl+Right is left to the base control, like Ctrl+Left.
                        if (ModifierKeys == Keys.Control)
                        {
                            return;
                        }

                        int curColumn = (curgrid.Column == (VisibleColumns.Count - 1)) ? curgrid.Column : curgrid.Column + 1;
                        newgrid = new GridCell(curgrid.Row, curColumn);
                        m_block.CellEnd = newgrid;
                        checkpoint = true;
                        break;
                    }

                case Keys.Home:
                    {
                        // Ctrl+Home goes to the first cell; plain Home to column 0 of the current
                        // row.
                        if (ModifierKeys == Keys.Control)
                        {
                            newgrid = new GridCell(0, 0);
                        }
                        else
                        {
                            newgrid = new GridCell(curgrid.Row, 0);
                        }
                        m_block.CellEnd = newgrid;
                        checkpoint = true;
                        break;
                    }

                case Keys.End:
                    {
                        // Ctrl+End goes to the last visible row and column; plain End to the last
                        // column of the current row.
                        if (ModifierKeys == Keys.Control)
                        {
                            newgrid = new GridCell(VisibleNodesCount - 1, VisibleColumns.Count - 1);
                        }
                        else
                        {
                            newgrid = new GridCell(curgrid.Row, VisibleColumns.Count - 1);
                        }
                        m_block.CellEnd = newgrid;
                        checkpoint = true;
                        break;
                    }

                case Keys.Prior:
                    {
                        // Page Up moves both the end cell and the top visible row up by one screen
                        // of rows, never above row 0.
                        newgrid = new GridCell(Math.Max((curgrid.Row - ViewInfo.VisibleRowCount), 0), curgrid.Column);
                        m_block.CellEnd = newgrid;
                        TopVisibleNodeIndex = Math.Max(TopVisibleNodeIndex - ViewInfo.VisibleRowCount, 0);
                        checkpoint = true;
                        break;
                    }

                case Keys.Next:
                    {
                        newgrid = new GridCell(Math.Min((curgrid.Row + ViewInfo.VisibleRowCount), (VisibleNodesCount - 1)), curgrid.Column);
                        m_block.CellEnd = newgrid;
                        // Page Down moves the end cell down by one screen, clamped to the last
                        // row, and the top row so the last screen stays full.
                        TopVisibleNodeIndex = Math.Min(TopVisibleNodeIndex + ViewInfo.VisibleRowCount, VisibleNodesCount - ViewInfo.VisibleRowCount);

                        checkpoint = true;
                        break;
                    }

                case Keys.Tab:
                    {
                        // Tab first commits any open editor, then moves one cell right, or left
                        // with Shift, wrapping across rows. The block below then collapses onto
                        // the new cell even with Shift held.
                        CloseEditor();
                        bool bNext = (ModifierKeys == Keys.Shift) ? false : true;
                        ShowNextCell(bNext);
                        checkpoint = true;
                        break;
                    }

                case Keys.Escape:
                    {
                        // Escape closes the whole form, not only an editor.
                        m_GBOMForm.Close();
                        handled = true;
                        break;
                    }

                case Keys.Insert:
                // Only Ctrl+Insert or Ctrl+C copies. A plain C falls through to the editing path
                // at the end of the method.
                case Keys.C:
                    {
                        if (ModifierKeys == Keys.Control)
                        {
                            CopyToClipboard();
                            handled = true;
                        }
                        break;
                    }

                case Keys.Delete:
                    {
                        // Delete clears the single selected cell; for blocks ClearCell does
                        // nothing.
                        ClearCell();
                        handled = true;
                        break;
                    }

                case Keys.H:
                    {
                        if (ModifierKeys == Keys.Control)
                        {
                            Replace();
                            handled = true;
                        }
                        break;
                    }

                case Keys.F:
                    {
                        if (ModifierKeys == Keys.Control)
                        {
                            Find();
                            handled = true;
                        }
                        break;
                    }

                case Keys.F3:
                    {
                        if (m_dlgFindAndReplace == null)
                        {
                            // With the dialog closed, F3 repeats the last search downwards and
                            // Shift+F3 upwards. With it open, F3 only brings it forward.
                            bool bSeachDown = (ModifierKeys == Keys.Shift) ? false : true;
                            OnFind(m_lastFindText, m_bLastMatchCase, bSeachDown);
                        }
                        else
                        {
                            m_dlgFindAndReplace.Activate();
                        }

                        handled = true;
                        break;
                    }

                case Keys.V:
                    {
                        if (ModifierKeys == Keys.Control)
                        {
                            PasteCells();
                            handled = true;
                        }
                        break;
                    }
            }

            if (checkpoint)
            {
                // Without Shift, or for Shift+Tab, the block collapses onto the new end and the
                // tree's focus follows. With Shift only the end row is scrolled into view, and
                // focus stays on the anchor.
                if (ModifierKeys != Keys.Shift ||
                    (ModifierKeys == Keys.Shift && e.KeyCode == Keys.Tab))
                {
                    m_block.CellStart = new GridCell(m_block.CellEnd);
                    ChangeFocusedCell();
                }
                else
                {
                    this.MakeNodeVisible(this.GetNodeByVisibleIndex(m_block.CellEnd.Row));
                }

                ScrollToColumn(m_block.CellEnd.Column);

                InvalidateBlock();
                // Keyboard moves report the selection at once; mouse drags wait for mouse-up.
                this.BuildSelection();
                m_GBOMForm.CloseAllMenus();
            }

            if (checkpoint || handled)
            {
                e.Handled = true;
            }
            else
            {
                // A key the method did not handle, other than a Ctrl chord, turns editing on so it
                // can open the cell editor. Mouse-down and CheckFocusedCellInBlock turn editing
                // off again.
                if (ModifierKeys != Keys.Control)
                {
                    OptionsBehavior.Editable = true;
                }
            }
        }

        /// <summary>
        /// Realigns the block after the tree moved its focus on its own, which is accepted only
        /// after the editor was hidden or while a column is being dragged. If the new focused cell
        /// is outside the block, the block takes its column only (column drag) or collapses onto
        /// that cell. Both flags are cleared here.
        /// </summary>
        public void CheckFocusedCellInBlock()
        {
            // Editing is switched off every time, even when the checks below return early.
            this.OptionsBehavior.Editable = false;

            if (IsFlagOn(flags.inChangeCellFocus))
            {
                return;
            }

            //
            // Only evaluate if we have been the result of a hidden editor...
            //
            if (!IsFlagOn(flags.hiddenEditor) &&
                !IsFlagOn(flags.selectionFromFocusedColumn))
            {
                return;
            }

            // A focus change from dragging a column moves only the block's columns and keeps its
            // rows.
            bool bJustColumns = false;
            if (IsFlagOn(flags.selectionFromFocusedColumn))
            {
                bJustColumns = true;
            }

            UnsetFlag(flags.hiddenEditor);
            UnsetFlag(flags.selectionFromFocusedColumn);

            DevExpress.XtraTreeList.Columns.TreeListColumn column = FocusedColumn;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = FocusedNode;
            if (node == null || column == null)
            {
                return;
            }

            GridCell gdCell = new GridCell(this.GetVisibleIndexByNode(node),
                                           column.VisibleIndex);

            // A focus move inside the block keeps the selection as it is.
            if (SelectedBlock.Contains(gdCell))
            {
                return;
            }

            if (bJustColumns)
            {
                m_block.SetColumns(gdCell.Column, gdCell.Column);
            }
            else
            {
                m_block.CellStart = gdCell;
                m_block.CellEnd = gdCell;
            }

            this.BuildSelection();
        }

        /// <summary>
        /// Starts every mouse gesture: closes the editor, turns editing off and resets the drag
        /// flags, then reshapes the block from the hit area and modifier keys. Plain cell clicks
        /// start a new block, Shift extends it and Ctrl toggles rows. Row-indicator clicks select
        /// whole rows and arm a row drag, and header clicks narrow the block to one column.
        /// </summary>
        public void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            UnsetFlag(flags.inShowTreeListMenu);
            base.CloseEditor();
            base.OptionsBehavior.Editable = false;
            
            UnsetFlag(flags.rowDrag);
            UnsetFlag(flags.columnDrag);
            UnsetFlag(flags.columnEdgeDrag);
            bool bRecalcSelection = false;

            if (e.Button == MouseButtons.Left ||
                e.Button == MouseButtons.Right)
            {
                if (!Focused)
                {
                    base.Focus();
                }

                DevExpress.XtraTreeList.TreeListHitInfo hit = CalcHitInfo(new Point(e.X, e.Y));

                bool dragCopyClick = false;

                // A click on the last-drawn handle starts a drag copy. The block's text is
                // captured now, before the drag reshapes the block.
                if (m_rectDragCopyIndicator.Contains(e.X, e.Y))
                {
                    dragCopyClick = true;
                    //
                    // save a good copy of the selection on start of the drag click...
                    //
                    m_dcstring = this.BuildClipboardString();
                }

                if ((hit.HitInfoType == HitInfoType.Cell) ||
                    (hit.HitInfoType == HitInfoType.Row) ||
                    (hit.HitInfoType == HitInfoType.RowIndicator) ||
                    (hit.HitInfoType == HitInfoType.SelectImage))
                {
                    // A Row hit carries no column. Points 2 pixels up, left and up-left are probed
                    // in turn, and the first hit with a column is used.
                    if (hit.HitInfoType == HitInfoType.Row)
                    {
                        DevExpress.XtraTreeList.TreeListHitInfo hit2 = CalcHitInfo(new Point(e.X, e.Y - 2));
                        if (hit2.Column != null)
                        {
                            hit = hit2;
                        }
                        else
                        {
                            DevExpress.XtraTreeList.TreeListHitInfo hit3 = CalcHitInfo(new Point(e.X - 2, e.Y));
                            if (hit3.Column != null)
                            {
                                hit = hit3;
                            }
                            else
                            {
                                hit3 = CalcHitInfo(new Point(e.X - 2, e.Y - 2));
                                if (hit3.Column != null)
                                {
                                    hit = hit3;
                                }
                            }
                        }
                    }

                    bool gotoCell = false;

                    if (!dragCopyClick)
                    {
                        if (hit.HitInfoType == HitInfoType.Cell)
                        {
                            GridCell cell = new GridCell(this.GetVisibleIndexByNode(hit.Node),
                                          hit.Column.VisibleIndex);

                            // A right click inside the block keeps the selection so the context
                            // menu applies to all of it; a right click outside, or any left click,
                            // reselects.
                            if (e.Button == MouseButtons.Left || !SelectedBlock.Contains(cell))
                            {
                                bRecalcSelection = true;

                                if (ModifierKeys == Keys.Shift) // Left click + Shift
                                {
                                    // Shift+click moves only the end, keeping the anchor and any
                                    // rows outside its run.
                                    m_block.CellEnd = cell;
                                    gotoCell = true;
                                }
                                else if (ModifierKeys == Keys.Control) // Left click + Ctrl
                                {
                                    // Ctrl+click toggles the row and sets the end column to the
                                    // clicked one. ctrlDrag then keeps mouse-move from extending
                                    // the block until mouse-up.
                                    m_block.SingleRow(hit.Node, -1, cell.Column);
                                    SetFlag(flags.ctrlDrag);
                                    gotoCell = true;
                                }
                                else
                                {
                                    // A plain click replaces the whole block with a new one-cell
                                    // block.
                                    m_block = new Block(this, cell);
                                    gotoCell = true;
                                }
                            }
                        }
                        else
                        {
                            bRecalcSelection = true;

                            int visibleIndex = this.GetVisibleIndexByNode(hit.Node);

                            if (ModifierKeys == Keys.Shift) // Left click + Shift
                            {
                                // Shift on a row header selects full rows from the current end row
                                // to the clicked row.
                                m_block.CellStart = new GridCell(m_block.CellEnd.Row, 0);
                                m_block.CellEnd = new GridCell(visibleIndex, VisibleColumns.Count - 1);
                                gotoCell = true;
                            }
                            else if (ModifierKeys == Keys.Control) // Left click + Ctrl
                            {
                                // Ctrl on a row header adds the whole row. A row already in the
                                // block is removed only if its column range was already
                                // full-width.
                                m_block.SingleRow(hit.Node, 0, VisibleColumns.Count - 1);
                                SetFlag(flags.ctrlDrag);
                                gotoCell = true;
                            }
                            else
                            {
                                // A plain header click selects that row across all columns. If the
                                // block already covers the whole row it is kept, so a multi-row
                                // selection can be dragged. rowDrag is set either way for
                                // beforeDragNode.
                                Block newBlock = new Block(this, new GridCell(visibleIndex, 0));
                                newBlock.CellEnd = new GridCell(visibleIndex, VisibleColumns.Count - 1);
                                if (!m_block.Contains(newBlock.CellStart) ||
                                    !m_block.Contains(newBlock.CellEnd))
                                {
                                    m_block = newBlock;
                                    gotoCell = true;
                                }

                                SetFlag(flags.rowDrag);
                            }
                        }

                        // Focus follows the new anchor except with Shift, where the anchor stays
                        // where it was.
                        if (ModifierKeys != Keys.Shift)
                        {
                            if (bRecalcSelection)
                            {
                                ChangeFocusedCell();
                            }
                        }

                        // The selection is reported on mouse-up, after any drag has finished.
                        if (gotoCell)
                        {
                            SetFlag(flags.buildSelectionOnMouseUp);
                        }
                    }

                    // Capture keeps mouse-move events arriving while the pointer leaves the
                    // control; OnGridMouseUp releases it.
                    if (e.Button == MouseButtons.Left)
                    {
                        Capture = true;
                    }

                    InvalidateBlock();
                }
                else if (hit.HitInfoType == HitInfoType.Column)
                {
                    // A header click narrows the block to that column over the same rows.
                    // columnDrag stops mouse-move from extending the block while the button is
                    // held.
                    m_block.SetColumns(hit.Column.VisibleIndex, hit.Column.VisibleIndex);
                    SetFlag(flags.columnDrag);
                    ChangeFocusedCell();
                    Capture = true;
                    InvalidateBlock();
                }
                else if (hit.HitInfoType == HitInfoType.ColumnEdge)
                {
                    // Prevents column sorting when a left/right button
                    // is clicked on a column edge.
                    SetFlag(flags.columnEdgeDrag);
                }

                if (dragCopyClick)
                {
                    //
                    // Save a copy of the dsource sragCopy block so we can later apply it's copability 
                    // to our selection...
                    //
                    m_dcblockSource = new DragCopySourceBlock(m_block);
                }
            }
        }
        /// <summary>
        /// With the left button held and capture on, moves the block's end to the cell under the
        /// pointer. A drag copy limits the move to one axis: a multi-column source keeps its end
        /// column and moves the row, and a multi-row source keeps its end row and moves the column.
        /// Plain extension is off during column, row, Ctrl and column-edge drags. Without capture,
        /// the cursor over the handle shows which way a drag copy would go.
        /// </summary>
        public void OnGridMouseMove(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeListHitInfo hit = CalcHitInfo(new Point(e.X, e.Y));

            // Pointer over a header or header edge: no selection change and no cursor change here.
            if (hit.HitInfoType == HitInfoType.ColumnEdge ||
                hit.HitInfoType == HitInfoType.Column)
            {
                return;
            }

            if (e.Button == MouseButtons.Left && Capture)
            {

                // The old end is kept for ScrollGrid to find the drag direction.
                int eRow = m_block.CellEnd.Row;
                int eColumn = m_block.CellEnd.Column;
                if (hit.HitInfoType == HitInfoType.Cell)
                {
                    GridCell newCellEnd = null;
                    if (m_dcblockSource != null && m_dcblockSource.IsNSDragCopy)
                    {
                        newCellEnd = new GridCell(this.GetVisibleIndexByNode(hit.Node),
                                                  m_dcblockSource.CellEnd.Column);
                    }
                    else if (m_dcblockSource != null && m_dcblockSource.IsWEDragCopy)
                    {
                        newCellEnd = new GridCell(m_dcblockSource.CellEnd.Row,
                                                  hit.Column.VisibleIndex);
                    }
                    else if (!IsFlagOn(flags.columnDrag) &&
                             !IsFlagOn(flags.rowDrag) &&
                             !IsFlagOn(flags.ctrlDrag) &&
                             !IsFlagOn(flags.columnEdgeDrag))
                    {
                        //
                        // Standard range selection behavior
                        //
                        newCellEnd = new GridCell(this.GetVisibleIndexByNode(hit.Node),
                                                  hit.Column.VisibleIndex);
                    }

                    if (newCellEnd != null)
                    {

                        // Equals compares coordinates, so the block is rebuilt and redrawn only
                        // when the pointer enters a different cell.
                        if (!m_block.CellEnd.Equals(newCellEnd))
                        {
                            //
                            // Update our selection block...
                            //
                            m_block.CellEnd = newCellEnd;
                            // Scrolls one row or column beyond the new end in the drag direction,
                            // so the next cell is already on screen.
                            ScrollGrid(eRow, eColumn, m_block.CellEnd.Row, m_block.CellEnd.Column);

                            //
                            // Force invalidation of all nodes in the control so that
                            // we know that we're hitting all necessary areas...
                            //
                            InvalidateBlock();
                            SetFlag(flags.buildSelectionOnMouseUp);
                        }
                    }
                }
            }
            
            //
            // Hovering over the drag copy indicator changes shape depending on
            // the drag mode of the block copy...
            //
            if (!Capture && m_rectDragCopyIndicator.Contains(e.X, e.Y))
            {
                // Several rows give a west-east cursor, several columns a north-south one, and a
                // single cell the four-way cursor, matching the axes OnGridMouseMove allows.
                if (SelectedBlock.SelectedNodesCount() > 1)
                {
                    Cursor = Cursors.SizeWE;
                }
                else if (SelectedBlock.Right != SelectedBlock.Left)
                {
                    Cursor = Cursors.SizeNS;
                }
                else
                {
                    Cursor = Cursors.SizeAll;
                }
            }
            else if (!IsFlagOn(flags.columnDrag) &&
                !IsFlagOn(flags.rowDrag) &&
                !IsFlagOn(flags.columnEdgeDrag))
            {
                Cursor = Cursors.Default;
            }
        }

        public void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            // Reports the selection deferred by mouse-down or mouse-move, once per gesture.
            if (IsFlagOn(flags.buildSelectionOnMouseUp))
            {
                UnsetFlag(flags.buildSelectionOnMouseUp);
                BuildSelection();
            }

            // Capture is kept during column, row and column-edge drags and released otherwise.
            if (Capture)
            {
                if (!IsFlagOn(flags.columnDrag) &&
                    !IsFlagOn(flags.rowDrag) &&
                    !IsFlagOn(flags.columnEdgeDrag))
                {
                    //
                    // Release the capture...
                    //
                    Capture = false;
                }
            }

            // Read before the flag is cleared: the header branch below needs it to ignore the
            // button release that ends a column resize.
            bool bColEdgeDrag = IsFlagOn(flags.columnEdgeDrag);
            UnsetFlag(flags.ctrlDrag);
            UnsetFlag(flags.columnEdgeDrag);

            DevExpress.XtraTreeList.TreeListHitInfo hit = CalcHitInfo(new Point(e.X, e.Y));
            // A right click on a cell, empty area, row indicator or select image opens a context
            // menu. It takes priority over finishing a drag copy.
            if (e.Button == MouseButtons.Right &&
                (hit.HitInfoType == HitInfoType.Cell ||
                 hit.HitInfoType == HitInfoType.Empty ||
                 hit.HitInfoType == HitInfoType.RowIndicator ||
                 hit.HitInfoType == HitInfoType.SelectImage))
            {
                popupRCM(e);
            }
            else if (m_dcblockSource != null)
            {
                //
                // Do what amounts to a mass paste to do the drag copy with values...
                //
                PasteCells(m_dcstring, false);
            }
            else if (hit.HitInfoType == HitInfoType.Column)
            {
                // Header clicks matter only with best fit on. Shift queues a best fit only for an
                // unsorted column, Ctrl only for a sorted one, and a plain click always; the fit
                // runs in treeList_LayoutUpdated.
                if (!bColEdgeDrag && e.Button == MouseButtons.Left && m_GBOMForm.bestFitAllColumns)
                {
                    bool bIsSorted = (hit.Column.SortOrder != SortOrder.None);

                    if (ModifierKeys == Keys.Shift)
                    {
                        //
                        // If this control is already set to auto sort, don't let anyone 
                        // remove this...
                        //
                        if (!bIsSorted)
                        {
                            SetFlag(flags.columnSortOrderChanged);
                        }
                    }
                    else
                    {
                        if (ModifierKeys == Keys.Control)
                        {
                            if (bIsSorted)
                            {
                                SetFlag(flags.columnSortOrderChanged);
                            }
                        }
                        else
                        {
                            // plain ol' click...just reset sorting...
                            SetFlag(flags.columnSortOrderChanged);
                        }
                    }
                }
            }

            //
            // always ensure that we reset the drag copy block...
            //

            m_dcblockSource = null;

            // Clearing both ends the drag copy, so later pastes no longer skip the source cells.
            m_dcstring = String.Empty;
        }

        /// <summary>
        /// Sorting from the column header menu queues the same best fit as a header click, again
        /// only with best fit on.
        /// </summary>
        public void treeList_TreeListMenuItemClick(object sender, TreeListMenuItemClickEventArgs e)
        {
            if (e.MenuType != TreeListMenuType.Column)
            {
                return;
            }

            if (!m_GBOMForm.bestFitAllColumns)
            {
                return;
            }

            // The menu item's Tag holds its TreeListStringId, which identifies the sort commands.
            TreeListStringId stringId = (TreeListStringId)e.MenuItem.Tag;
            if (stringId == TreeListStringId.MenuColumnSortAscending ||
                stringId == TreeListStringId.MenuColumnSortDescending)
            {
                //
                // If our tree is using best fit columns as a display property, then autofit all columns
                // when the user changes sorting on any particular column...
                //
                SetFlag(flags.columnSortOrderChanged);
            }
        }

        /// <summary>
        /// Runs the queued best fit once, after the layout reflects the new sort. The flag is
        /// cleared before fitting, so a layout update caused by the fit does not start another.
        /// </summary>
        public void treeList_LayoutUpdated(object sender, EventArgs e)
        {
            if (!IsFlagOn(flags.columnSortOrderChanged))
            {
                return;
            }

            UnsetFlag(flags.columnSortOrderChanged);
            if (m_GBOMForm.bestFitAllColumns)
            {
                BestFitColumns(false);
            }
        }

        /// <summary>
        /// Chooses a context menu from what was right-clicked. Clicks with modifier keys, in a tree
        /// state other than Regular, or while a menu is already being shown are ignored. Row
        /// indicators and select images offer menus only for nodes whose cookie has no "row" cell
        /// state. Cells offer the quantity, Item Order, thumbnail or general cell menu, depending
        /// on the column and on the block being one column wide.
        /// </summary>
        private void popupRCM(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right ||
                ModifierKeys != Keys.None)
            {
                return;
            }

            if (State != TreeListState.Regular ||
                IsFlagOn(flags.inShowTreeListMenu))
            {
                return;
            }

            DevExpress.XtraTreeList.TreeListHitInfo hit = CalcHitInfo(new Point(e.X, e.Y));

            if (hit.HitInfoType == HitInfoType.RowIndicator)
            {
                BomItemCookie item = hit.Node.Tag as BomItemCookie;
                // A node whose cookie has a "row" cell state gets no row-header menu.
                if (!item.CellStates.Contains("row"))
                {
                    m_GBOMForm.rowHeaderContextMenu.ShowPopup(Control.MousePosition);
                    m_GBOMForm.updateRenumberButton();
                    m_GBOMForm.updateOpenButton(false);
                    return;
                }
            }
            else if (hit.HitInfoType == HitInfoType.Cell)
            {
                if (BOMTreeTools.relatedColumnName(hit.Column, "Total Quantity") &&
                    this.SelectedBlock.Left == this.SelectedBlock.Right)
                {
                    // Counts selected rows whose quantity cell uses a static style, then folds the
                    // count to 0 (none), 1 (all) or 2 (some). For example, 2 static of 5 selected
                    // gives 2. That state sets both buttons' image and Down flags.
                    int idxStaticColumn = 0;
                    int[] selectionIndexes = SelectedBlock.SelectionToSortedVisibleIndexes();
                    for (int i = 0; i < selectionIndexes.Length; ++i)
                    {
                        DevExpress.Utils.AppearanceObject ao = getCellStyle(hit.Column, GetNodeByVisibleIndex(selectionIndexes[i]));
                        if (ao != null)
                        {
                            if (ao.Name.ToString() == "bomStatic" || ao.Name.ToString() == "bomStaticReadOnly")
                            {
                                ++idxStaticColumn;
                            }
                        }
                    }

                    if (idxStaticColumn > 0)
                    {
                        // SelectedNodesCount counts visible selected rows, the same rows the loop
                        // above examined.
                        idxStaticColumn = (idxStaticColumn == this.SelectedNodesCount) ? 1 : 2;
                    }

                    m_GBOMForm.bomQecmStaticQuantity.ImageIndex = (idxStaticColumn == 2) ? 47 : -1;
                    m_GBOMForm.bomQecmStaticQuantity.Down = idxStaticColumn > 0;
                    m_GBOMForm.bomQecmCalculateQuantity.ImageIndex = (idxStaticColumn == 2) ? 47 : -1;
                    m_GBOMForm.bomQecmCalculateQuantity.Down = idxStaticColumn == 0;

                    m_GBOMForm.qtyEditContextMenu.ShowPopup(Control.MousePosition);
                }
                else if ((getSchemeIdIndex() > 0) &&
                         hit.Column.FieldName == "Item Order" &&
                         this.SelectedBlock.Left == this.SelectedBlock.Right)
                {
                    m_GBOMForm.updateRenumberButton();
                    // Kept in a field so lockSelectedItems can read the same none/all/some result
                    // later.
                    m_itemCellState = 0;
                    int[] selectionIndexes = this.SelectedBlock.SelectionToSortedVisibleIndexes();
                    for (int i = 0; i < selectionIndexes.Length; ++i)
                    {
                        DevExpress.Utils.AppearanceObject ao = getCellStyle(hit.Column, GetNodeByVisibleIndex(selectionIndexes[i]));
                        if (BOMTreeTools.isLockedStyle(ao))
                        {
                            m_itemCellState++;
                        }
                    }

                    if (m_itemCellState > 0)
                    {
                        // Folded like the quantity count: 1 when every selected Item Order cell is
                        // locked, 2 when only some are.
                        m_itemCellState = (m_itemCellState == this.SelectedNodesCount) ? 1 : 2;
                    }
                    this.m_GBOMForm.bomIccmLock.ImageIndex = (m_itemCellState == 2) ? 47 : -1;
                    this.m_GBOMForm.bomIccmLock.Down = m_itemCellState > 0;


                    m_GBOMForm.itemCellContextMenu.ShowPopup(Control.MousePosition);
                }
                else if (hit.Column.FieldName == "Thumbnail" && this.SelectedBlock.Left == this.SelectedBlock.Right)
                {
                    m_GBOMForm.itemIconContextMenu.ShowPopup(Control.MousePosition);
                }
                else
                {
                    m_GBOMForm.gridCellContextMenu.ShowPopup(Control.MousePosition);
                }

                // Tells the form whether the clicked node has a "row" cell state, for its open
                // button.
                BomItemCookie item = hit.Node.Tag as BomItemCookie;
                m_GBOMForm.updateOpenButton(item.CellStates.Contains("row"));
            }
            else if (getSchemeIdIndex() > 0 &&
                     hit.HitInfoType == HitInfoType.Empty)
            {
                // Empty-area menu for scheme views; the form then updates its view option buttons.
                m_GBOMForm.viewOptionsContextMenu.ShowPopup(Control.MousePosition);
                m_GBOMForm.updateViewOptionsButtons();
            }
            else if (!m_GBOMForm.bomIsModal &&
                     hit.HitInfoType == HitInfoType.SelectImage)
            {
                // The item icon menu is offered only when the clicked node is the one selected,
                // focused node.
                if (this.SelectedNodesCount == 1 && hit.Node == this.NodeWithFocus)
                {
                    BomItemCookie item = hit.Node.Tag as BomItemCookie;
                    if (!item.CellStates.Contains("row"))
                    {
                        m_GBOMForm.itemIconContextMenu.ShowPopup(Control.MousePosition);
                        m_GBOMForm.updateOpenButton(false);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the state popupRCM computed: unless all selected Item Order cells were locked
        /// (state 1), every unlocked one is locked; if all were locked, they are unlocked. Only
        /// cells whose state differs are sent to LockDetailId. On success the cookie's style name
        /// is changed so duplicates keep their warning: bomWarning becomes bomLockedDuplicate when
        /// locking, and bomLockedDuplicate becomes bomWarning when unlocking.
        /// </summary>
        public void lockSelectedItems()
        {
            bool lockItems = (m_itemCellState != 1);

            int[] selectionIndexes = this.SelectedBlock.SelectionToSortedVisibleIndexes();
            for (int i = 0; i < selectionIndexes.Length; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(selectionIndexes[i]);
                DevExpress.Utils.AppearanceObject ao = getCellStyle(this.Columns["Item Order"], node);
                if (BOMTreeTools.isLockedStyle(ao) != lockItems)
                {
                    int[] path = this.ItemToPath(node);
                    if (m_GBOMForm.bomMessageHandler.LockDetailId(m_schemeIdIndex, path, (lockItems ? 1 : 0)))
                    {
                        string newAppearance;
                        if (lockItems)
                        {
                            newAppearance = (ao.ToString() == "bomWarning") ? "bomLockedDuplicate" : "bomLocked";
                        }
                        else
                        {
                            newAppearance = (ao.ToString() == "bomLockedDuplicate") ? "bomWarning" : "bomNormal";
                        }

                        BomItemCookie item = (BomItemCookie)node.Tag;
                        item.CellStates[this.Columns["Item Order"].FieldName] = newAppearance;
                    }
                }
            }

            // Redraws so the new cell styles show.
            InvalidateBlock();
        }

        /// <summary>
        /// Needs a positive scheme index and at least one root node. One or no selected rows is
        /// always allowed; for several rows the Item Order paths of all visible selected nodes go
        /// to the handler's CanRenumber, which decides.
        /// </summary>
        public bool canRenumber()
        {
            if (getSchemeIdIndex() == 0)
            {
                return false;
            }

            if (this.Nodes.Count < 1)
            {
                return false;
            }

            int[] rows = this.SelectedBlock.SelectionToSortedVisibleIndexes();
            if (rows.Length <= 1)
            {
                return true;
            }

            //
            // Handle zee multiple selection scenario...
            //
            int[][] resPaths = new int[rows.Length][];
            for (int i = 0; i < rows.Length; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(rows[i]);
                resPaths[i] = ItemToPath(node);
            }

            //
            // Check for the scenario where nodes are *all* at the same level 
            // and adjacent to each other...This language of "can the selection be renumbered"
            // is very specific, but the engine group can tell us if they can renumber...
            //

            return m_GBOMForm.bomMessageHandler.CanRenumber(getSchemeIdIndex(), resPaths);
        }

        /// <summary>
        /// Renumbers Item Order values under one parent. With several rows selected (type 0), only
        /// selected siblings at the top-most selected level are renumbered, from the lowest current
        /// order. With one row (type 1), all root nodes are renumbered from the lowest order among
        /// them. PrepareRenumber runs a dry pass and may switch type 0 to type 1. Expanded
        /// descendants of the renumbered nodes are then renumbered too.
        /// </summary>
        public void doRenumber()
        {
            if (this.Nodes.Count == 0)
            {
                return;
            }

            int[] rows = this.SelectedBlock.SelectionToSortedVisibleIndexes();
            // 0 for a multi-row selection, 1 otherwise. It is also passed as the allRows argument
            // of IndicesToRenumber, where 1 means every node in the list counts.
            int nPrepareRenumberType = (rows.Length > 1) ? 0 : 1;

            DevExpress.XtraTreeList.Nodes.TreeListNode firstNode = HighestLevelNodeInSelection();
            DevExpress.XtraTreeList.Nodes.TreeListNode pNode = firstNode.ParentNode;
            // An empty collection that the selected rows are added to when the top-most selected
            // node has a parent.
            DevExpress.XtraTreeList.Nodes.TreeListNodes nodes = new DevExpress.XtraTreeList.Nodes.TreeListNodes(this, null);

            //
            // Decide which nodes we are going to renumber...
            //

            if (pNode == null)
            {
                nodes = this.Nodes;
            }
            else 
            {
                for (int i = 0; i < rows.Length; ++i)
                {
                    nodes.Add(GetNodeByVisibleIndex(rows[i]));
                }
            }

            //
            // Find the lowest order top level item and set the firstNode to it...
            //

            int firstIndex = 0;
            string lowest = "";
            for (int i = 0; i < nodes.Count; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = nodes[i];
                int vRow = GetVisibleIndexByNode(node);
                bool adjusting =  SelectedBlock.BetweenNodes(vRow);
                
                // For type 0, only selected nodes at the first node's level are candidates for the
                // lowest order.
                if (nPrepareRenumberType != 1 && (node.Level != firstNode.Level || adjusting == false))
                {
                    continue;
                }

                string curVal = node.GetValue(this.Columns["Item Order"]).ToString();
                if (lowest == "")
                {
                    lowest = curVal;
                    firstIndex = i;
                }
                else
                {
                    // Item Order values are compared through the handler's CompareValues, not as
                    // plain strings.
                    if (m_GBOMForm.bomMessageHandler.CompareValues(curVal, lowest, "Item Order") < 0)
                    {
                        lowest = curVal;
                        firstIndex = i;
                    }
                }
            }

            firstNode = nodes[firstIndex];
            int[] firstPath = ItemToPath(firstNode);

            //
            // Do a dry run set of operations to determine if we really want to do the renumber...
            //

            bool promptLocked = false;
            string newVal = String.Empty;
            int lockedCount = 0;
            // A zero result from the dry run ends the method without changes. Otherwise it
            // supplies the start value, the locked count and whether locked siblings require the
            // fallback below.
            if (m_GBOMForm.bomMessageHandler.PrepareRenumber(m_schemeIdIndex,
                                                             nPrepareRenumberType,
                                                             firstPath,
                                                             this.Handle,
                                                             out promptLocked,
                                                             out newVal,
                                                             out lockedCount) == 0)
            {
                return;
            }

            if (nPrepareRenumberType == 0)
            {
                if (promptLocked)
                {
                    //
                    // Our selection contained sibling nodes that are not adjacent...No amount
                    // of renumbering will renumber...We're better off renumbering all nodes in the
                    // current level as a consequence...Go ahead and correct for this by modifying the
                    // selection, firstPath, and pNode variables and iterate on the same set of actions...
                    //
                    nPrepareRenumberType = 1;
                    nodes = this.Nodes;
                    pNode = null;
                }
            }

            bool locked = false;

            //
            // Decide if the other engine call can be made to handle the scenario...
            //
            DevExpress.XtraTreeList.Nodes.TreeListNodes subNodes;
            // Collects the zero-based Item Order indexes of the unlocked nodes to renumber, and
            // returns every considered node in subNodes for the branch pass below.
            int[] resIdxs = IndicesToRenumber(nodes,
                                              nPrepareRenumberType,
                                              firstNode.Level,
                                              out locked,
                                              out subNodes);

            //
            // Do the renumber of the main level items...
            //

            bool anyLocked = false;
            // At root level pNode is null and ItemToPath gives an empty path.
            int[] pPath = ItemToPath(pNode);
            m_GBOMForm.bomMessageHandler.RenumberItem(m_schemeIdIndex,
                                                      pPath,
                                                      resIdxs,
                                                      newVal,
                                                      lockedCount.ToString(),
                                                      (locked && !anyLocked) ? 1 : 0);
            // anyLocked latches, so (locked && !anyLocked) passes 1 only to the first call that
            // meets a locked node.
            anyLocked = anyLocked || locked;

            //
            // Finished with the main renumbering...Now we need to renumber the sub entities
            // that can reasonably expected to remain constant...These are the entities that
            // are active in our UI due to the fact that they are expanded...
            //

            DevExpress.XtraTreeList.Nodes.TreeListNodes activeBranchMembers = new DevExpress.XtraTreeList.Nodes.TreeListNodes(this, null);
            // Expanded nodes and their expanded descendants are gathered depth-first; collapsed
            // branches are not renumbered.
            for (int i = 0; i < subNodes.Count; ++i)
            {
                if (subNodes[i].Expanded)
                {
                    activeBranchMembers.Add(subNodes[i]);

                    ExpandedSubNodes(subNodes[i], ref activeBranchMembers);
                }
            }

            for (int i = 0; i < activeBranchMembers.Count; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNodes renumberChildren;
                resIdxs = IndicesToRenumber(activeBranchMembers[i].Nodes,
                                            nPrepareRenumberType,
                                            activeBranchMembers[i].Level + 1,
                                            out locked,
                                            out renumberChildren);

                //
                // Do the renumber of the main level items...
                //

                pPath = ItemToPath(activeBranchMembers[i]);
                // Children restart at "1", with "1" also passed as the locked count argument.
                m_GBOMForm.bomMessageHandler.RenumberItem(m_schemeIdIndex,
                                                          pPath,
                                                          resIdxs,
                                                          "1",
                                                          "1",
                                                          (locked && !anyLocked) ? 1 : 0);
                anyLocked = anyLocked || locked;
            }
        }
        
        /// <summary>
        /// Returns the selected node with the smallest Level, the first in visible order on a tie.
        /// With one or no selected rows it returns the first root node instead, and null for an
        /// empty tree. 10000 is only a starting value above the levels found in the loop.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode HighestLevelNodeInSelection()
        {
            if (this.Nodes.Count < 1)
            {
                return null;
            }

            int[] rows = this.SelectedBlock.SelectionToSortedVisibleIndexes();
            if (rows.Length <= 1)
            {
                return this.Nodes[0];
            }

            int chosenRowIndex = 0;
            int highest = 10000;
            for (int i = 0; i < rows.Length; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(rows[i]);
                if (node.Level < highest)
                {
                    highest = node.Level;
                    chosenRowIndex = i;
                }
            }

            return GetNodeByVisibleIndex(rows[chosenRowIndex]);
        }

        /// <summary>
        /// Adds every expanded child, then that child's expanded descendants, in depth-first order;
        /// a collapsed child stops the descent on its branch.
        /// </summary>
        private void ExpandedSubNodes(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, ref DevExpress.XtraTreeList.Nodes.TreeListNodes subNodes)
        {
            for (int i = 0; i < parentNode.Nodes.Count; ++i)
            {
                if (parentNode.Nodes[i].Expanded)
                {
                    subNodes.Add(parentNode.Nodes[i]);
                    ExpandedSubNodes(parentNode.Nodes[i], ref subNodes);
                }
            }
        }

        /// <summary>
        /// With allRows other than 1, nodes at another level or outside the selection are skipped.
        /// Each remaining node is returned in subNodes; locked ones only set anyLocked, and the
        /// rest add their Item Order minus one. Example: unlocked orders 3 and 5 with a locked 4
        /// give [2, 4] and anyLocked true. The array is trimmed to the number of unlocked nodes.
        /// </summary>
        private int[] IndicesToRenumber(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, int allRows, int nodeLevel, out bool anyLocked, out DevExpress.XtraTreeList.Nodes.TreeListNodes subNodes)
        {
            anyLocked = false;

            int whichItem = 0;
            int[] tmpIndexes = new int[nodes.Count];
            subNodes = new DevExpress.XtraTreeList.Nodes.TreeListNodes(this, null);

            for (int i = 0; i < nodes.Count; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.FindNodeByID(nodes[i].Id);
                int vRow = GetVisibleIndexByNode(node);
                bool adjusting = SelectedBlock.BetweenNodes(vRow);
                if (allRows != 1 && (node.Level != nodeLevel || adjusting == false))
                {
                    continue;
                }

                subNodes.Add(node);

                DevExpress.Utils.AppearanceObject ao = getCellStyle(this.Columns["Item Order"], node);
                if (BOMTreeTools.isLockedStyle(ao))
                {
                    anyLocked = true;
                }
                else
                {
                    int nIt = BOMTreeTools.getItemOrder(node);
                    tmpIndexes[whichItem++] = nIt - 1;
                }
            }

            // tmpIndexes was sized for every node; the copy keeps only the entries filled.
            int[] resIdxs = new int[whichItem];
            System.Array.Copy(tmpIndexes, 0, resIdxs, 0, whichItem);
            return resIdxs;
        }

        /// <summary>
        /// For each column in the block related to Total Quantity, sends an override with an empty
        /// value and 0 for every visible selected row. Returns true if any call reported a change.
        /// </summary>
        public bool CalculateSelectedQties()
        {
            bool checkpoint = false;

            int[] selectionIndexes = this.SelectedBlock.SelectionToSortedVisibleIndexes();

            for (int column = SelectedBlock.Left; column <= SelectedBlock.Right; column++)
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn overColumn = GetColumnByVisibleIndex(column);
                if (BOMTreeTools.relatedColumnName(overColumn, "Total Quantity"))
                {
                    for (int i = 0; i < selectionIndexes.Length; ++i)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode row = GetNodeByVisibleIndex(selectionIndexes[i]);
                        int[] overPath = this.ItemToPath(row);

                        checkpoint |= m_GBOMForm.bomMessageHandler.AddBOMOverride(getSchemeIdIndex(), overPath, overColumn.FieldName, String.Empty, 0, overPath);
                    }
                }
            }

            return checkpoint;
        }

        /// <summary>
        /// Same loop as CalculateSelectedQties, but sends each cell's current display text as the
        /// override value.
        /// </summary>
        public bool StaticSelectedQties()
        {
            bool checkpoint = false;

            int[] selectionIndexes = this.SelectedBlock.SelectionToSortedVisibleIndexes();

            for (int column = SelectedBlock.Left; column <= SelectedBlock.Right; column++)
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn overColumn = GetColumnByVisibleIndex(column);
                if (BOMTreeTools.relatedColumnName(overColumn, "Total Quantity"))
                {
                    for (int i = 0; i < selectionIndexes.Length; ++i)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode row = GetNodeByVisibleIndex(selectionIndexes[i]);
                        int[] overPath = this.ItemToPath(row);

                        string newVal = GetRowCellValue(row, overColumn);

                        checkpoint |= m_GBOMForm.bomMessageHandler.AddBOMOverride(getSchemeIdIndex(), overPath, overColumn.FieldName, newVal, 0, overPath);
                    }
                }
            }

            return checkpoint;
        }

        /// <summary>
        /// Has the EventHandler signature so it can be wired to events. With best fit on, the
        /// layout update after clearing runs a best fit.
        /// </summary>
        public void clearSort(object sender, EventArgs e)
        {
            if (m_GBOMForm.bestFitAllColumns)
            {
                //
                // If this control is already set to auto sort, don't let anyone 
                // remove this...
                //
                SetFlag(flags.columnSortOrderChanged);
            }

            this.ClearSorting();
        }

        /// <summary>
        /// Opens the editor on a double-clicked cell or row, switching editing on first because the
        /// control keeps it off between edits. It is skipped while a Ctrl selection is in progress,
        /// and marks the DevExpress mouse event handled.
        /// </summary>
        public void OnGridDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsFlagOn(flags.ctrlDrag))
            {
                return;
            }

            DevExpress.XtraTreeList.TreeListHitInfo hit = CalcHitInfo(new Point(e.X, e.Y));
            if (hit.HitInfoType == HitInfoType.Cell ||
                hit.HitInfoType == HitInfoType.Row)
            {
                this.OptionsBehavior.Editable = true;
                this.ShowEditor();
                DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        /// <summary>
        /// Allows a node drag only when it began on a row header (rowDrag), the block spans every
        /// visible column, and, for several rows, every adjacent pair in visible order shares level
        /// and parent.
        /// </summary>
        public void beforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            if (!IsFlagOn(flags.rowDrag))
            {
                // This means that we wrote off the event in the BeginDrag()... 
                // Don't allow the drag operation...
                e.CanDrag = false;
                return;
            }

            if (m_block.Left != 0 || m_block.Right != this.VisibleColumns.Count - 1)
            {
                // All this, but don't allow the drag because the row have 
                // focus/selection...It will cause havoc to start moving nodes around...
                e.CanDrag = false;
                return;
            }

            int[] selectionIndexes = this.SelectedBlock.SelectionToSortedVisibleIndexes();
            if (selectionIndexes.Length <= 1)
            {
                return;
            }

            //
            // More than one node has been selected so we should evaluate this to make sure
            // that we only drag once if all of the levels match...
            //
            for (int i = 1; i < selectionIndexes.Length; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode curNode = GetNodeByVisibleIndex(selectionIndexes[i - 1]);
                DevExpress.XtraTreeList.Nodes.TreeListNode prevNode = GetNodeByVisibleIndex(selectionIndexes[i]);

                if (prevNode == null || curNode == null || prevNode.Level != curNode.Level || prevNode.ParentNode != curNode.ParentNode)
                {
                    e.CanDrag = false;
                    return;
                }
            }
        }

        /// <summary>
        /// The dragged node as carried in the drag data; null when the data holds no TreeListNode.
        /// </summary>
        private TreeListNode GetDragNode(IDataObject data)
        {
            return data.GetData(typeof(TreeListNode)) as TreeListNode;
        }

        /// <summary>
        /// Offers Move only onto a sibling of the dragged node, meaning the same level and the same
        /// parent. Empty space or any other node gives None.
        /// </summary>
        public DragDropEffects GetDragDropEffect(TreeListNode dragNode)
        {
            TreeListNode targetNode = this.CalcHitInfo(PointToClient(Control.MousePosition)).Node;
            GridCell cell = new GridCell(GetVisibleIndexByNode(targetNode), 0);

            if (dragNode != null && targetNode != null &&
                dragNode.Level == targetNode.Level && dragNode.ParentNode == targetNode.ParentNode)
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        public void dragOver(object sender, DragEventArgs e)
        {
            e.Effect = GetDragDropEffect(GetDragNode(e.Data));
        }

        /// <summary>
        /// Moves the selected nodes to the drop target's position. Moving down, each node in turn
        /// is set to the target's index, so they end up after it in their original order. Moving
        /// up, they are placed at the target's index, then the next, and so on, ending up before it
        /// in order. With a positive scheme index, the new order goes to the scheme, the BOM is
        /// refreshed and focus returns to the first dropped node's row.
        /// </summary>
        public void dragDrop(object sender, DragEventArgs e)
        {
            // Sorting is cleared first, and the tree is redrawn and updated before the indexes are
            // read.
            this.clearSort(this, null);
            this.Invalidate();
            this.Update();

            TreeListNodes droppedNodes = SelectedBlock.SortedNodesSelection();
            if (droppedNodes.Count > 0)
            {
                Point pt = this.PointToClient(new Point(e.X, e.Y));
                DevExpress.XtraTreeList.Nodes.TreeListNode targetNode = CalcHitInfo(pt).Node;

                //
                // Set the node index of the selection and any trailing or leading nodes
                // to the correct target...
                //
                int targetRow = this.GetNodeIndex(targetNode);
                for (int i = 0; i < droppedNodes.Count; ++i)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode curNode = droppedNodes[i];
                    int curRow = this.GetNodeIndex(curNode);

                    if (targetRow > curRow)
                    {
                        this.SetNodeIndex(curNode, targetRow);
                    }
                    else if (targetRow < curRow)
                    {
                        this.SetNodeIndex(curNode, targetRow++);
                    }
                }

                //
                // Incorporate the node deltas from our rearrangement into the Scheme...
                //


                if (getSchemeIdIndex() > 0)
                {
                    // The visible row is read before the refresh so focus can return to that row
                    // afterwards.
                    int viRow = this.GetVisibleIndexByNode(droppedNodes[0]);
                    reorderScheme(targetNode.ParentNode);
                    m_GBOMForm.RefreshBOM(true);
                    m_GBOMForm.MarkTabForRefresh(getSchemeIdIndex(), false);
                    RestoreFocusedNode(viRow);
                }

                // The row drag is finished; SaveFocusedNodePath may keep paths again.
                UnsetFlag(flags.rowDrag);
            }
            
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Builds a permutation for the parent's children, with indices[order - 1] = current
        /// position. Example: children showing Item Orders 2, 1, 3 give [1, 0, 2], meaning item 1
        /// now sits at position 1. This needs the children's Item Orders to be exactly 1..N.
        /// </summary>
        private void reorderScheme(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            if (getSchemeIdIndex() > 0)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNodes nodelist = (parentNode == null) ? this.Nodes : parentNode.Nodes;
                if (nodelist != null && nodelist.Count > 0)
                {
                    int numItems = nodelist.Count;
                    uint[] indices = new uint[numItems];
                    for (int i = 0; i < numItems; i++)
                    {
                        int itmOrder = BOMTreeTools.getItemOrder(nodelist[i]);

                        //
                        // We're iterating on all nodes in the level - so the index range is anticipated to be 0...N-1...
                        // Use the order property to change the indexes of the actual scheme on any and all reorder operations...
                        //
                        indices[itmOrder - 1] = (uint)i;
                    }

                    // At root level the path is empty, and the handler receives the order of the
                    // root nodes.
                    int[] path = ItemToPath(parentNode);
                    m_GBOMForm.bomMessageHandler.ReorderItem(m_schemeIdIndex, path, indices); //reorder scheme...
                }
            }
        }

        /// <summary>
        /// Marks that the editor just closed, so beforeFocusNode accepts the tree's next focus move
        /// and CheckFocusedCellInBlock adopts it.
        /// </summary>
        public void hiddenEditor(object sender, EventArgs e)
        {
            SetFlag(flags.hiddenEditor);
        }

        /// <summary>
        /// Invalidates every node, not just the block, because the old block's borders and handle
        /// may be anywhere.
        /// </summary>
        public void InvalidateBlock()
        {
            base.InvalidateNodes();
        }

        /// <summary>
        /// A cell is writable only when it exists and has a style that is not read-only, locked or
        /// bomDisabled. A node without a cookie, or a cell with no state, gets no style and so
        /// counts as read-only.
        /// </summary>
        protected bool CellIsNotReadOnly(GridCell cell)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = GetNodeByVisibleIndex(cell.Row);
            DevExpress.XtraTreeList.Columns.TreeListColumn column = GetColumnByVisibleIndex(cell.Column);

            if (node == null || column == null)
            {
                return false;
            }

            DevExpress.Utils.AppearanceObject ao = getCellStyle(column, node);
            if (ao == null)
            {
                return false;
            }

            if (BOMTreeTools.isReadOnlyStyle(ao) || BOMTreeTools.isLockedStyle(ao) || ao.Name.ToString() == "bomDisabled")
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Keeps one extra row or column visible in the direction the drag moved, e.g. dragging
        /// down to row 7 makes row 8 visible. At the grid's edges nothing further is scrolled.
        /// </summary>
        private void ScrollGrid(int rowPrevious, int colPrevious, int rowCurrent, int colCurrent)
        {
            if (rowPrevious < rowCurrent)
            {
                if (rowCurrent < (this.VisibleNodesCount - 1))
                {
                    this.MakeNodeVisible(this.GetNodeByVisibleIndex(rowCurrent + 1));
                }
            }
            else if (rowPrevious > rowCurrent)
            {
                if (rowCurrent > 0)
                {
                    this.MakeNodeVisible(this.GetNodeByVisibleIndex(rowCurrent - 1));
                }
            }

            if (colPrevious < colCurrent)
            {
                if (colCurrent < (this.VisibleColumns.Count - 1))
                {
                    this.ScrollToColumn(colCurrent + 1);
                }
            }
            else if (colPrevious > colCurrent)
            {
                if (colCurrent > 0)
                {
                    this.ScrollToColumn(colCurrent - 1);
                }
            }
        }

        /// <summary>
        /// Scrolls horizontally by pixels. The sum of the earlier visible columns' widths gives the
        /// column's left edge, and nothing happens if the column is already fully in view.
        /// Otherwise the view is aligned to the column's left or right edge, whichever is the
        /// smaller jump. Example: 100 px columns, a 250 px view and LeftCoord 0, with target column
        /// 3 at 300..400: left alignment gives 300, right alignment 400-250=150, so LeftCoord
        /// becomes 150.
        /// </summary>
        public void ScrollToColumn(Int32 visibleColIdx)
        {
            if (visibleColIdx < 0 || (visibleColIdx >= this.VisibleColumns.Count))
            {
                return;
            }

            int colOffset = 0, i;
            for (i = 0; i < visibleColIdx; ++i)
            {
                colOffset += this.VisibleColumns[i].Width;
            }

            int colColumnEnd = colOffset + this.VisibleColumns[visibleColIdx].Width;

            int clientWidth = this.ViewInfo.ViewRects.ColumnPanelWidth;

            if (colOffset >= this.LeftCoord &&
                colColumnEnd <= (this.LeftCoord + clientWidth))
            {
                return;
            }

            int scrollLeft = colOffset;
            int scrollRight = scrollLeft - (clientWidth - this.VisibleColumns[visibleColIdx].Width);

            int nextLeftCoord;
            if (System.Math.Abs(scrollLeft - this.LeftCoord) < System.Math.Abs(scrollRight - this.LeftCoord))
                nextLeftCoord = scrollLeft;
            else
                nextLeftCoord = scrollRight;

            // A right-aligned offset for a column near the left comes out negative and is clamped
            // to 0.
            if (nextLeftCoord < 0)
            {
                nextLeftCoord = 0;
            }

            this.LeftCoord = nextLeftCoord;
        }

        /// <summary>
        /// Tab order: one column right, wrapping to the first column of the next row, and from the
        /// last row back to row 0; backwards mirrors this. Only the end cell is set here;
        /// OnGridKeyDown then collapses the block onto it.
        /// </summary>
        private void ShowNextCell(bool bDirectionDown)
        {
            int visibleRow = this.GetVisibleIndexByNode(this.NodeWithFocus);
            int visibleColumn = m_block.CellStart.Column;
            if (bDirectionDown)
            {
                ++visibleColumn;
                if ((visibleColumn >= (this.VisibleColumns.Count)))
                {
                    visibleColumn = 0;
                    ++visibleRow;

                    if (visibleRow >= VisibleNodesCount)
                    {
                        visibleRow = 0;
                    }

                }
            }
            else
            {
                --visibleColumn;
                if (visibleColumn < 0)
                {
                    visibleColumn = this.VisibleColumns.Count - 1;
                    --visibleRow;

                    if (visibleRow < 0)
                    {
                        visibleRow = this.VisibleNodesCount - 1;
                    }
                }
            }

            GridCell cell = new GridCell(visibleRow, visibleColumn);
            this.m_block.CellEnd = cell;
        }

        /// <summary>
        /// Finds a cell's appearance from the node's cookie. A state named after the column is
        /// looked up first, and a "row" state overrides it when present. State names map to objects
        /// through the form's bomNodeAppearanceObjects table. A node without a Tag gives null.
        /// </summary>
        public DevExpress.Utils.AppearanceObject getCellStyle(DevExpress.XtraTreeList.Columns.TreeListColumn col, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node.Tag == null)
            {
                return null;
            }

            BomItemCookie cookie = (BomItemCookie)node.Tag;
            string rowStateName = "row";

            DevExpress.Utils.AppearanceObject ao = null;

            if (cookie.CellStates.Contains(col.FieldName))
            {
                ao = (DevExpress.Utils.AppearanceObject)m_GBOMForm.bomNodeAppearanceObjects[cookie.CellStates[col.FieldName].ToString()];
            }

            if (cookie.CellStates.Contains(rowStateName))
            {
                ao = (DevExpress.Utils.AppearanceObject)m_GBOMForm.bomNodeAppearanceObjects[cookie.CellStates[rowStateName].ToString()];
            }

            return ao;
        }

        /// <summary>
        /// True only for a focused, existing cell that CellIsNotReadOnly accepts.
        /// </summary>
        public bool FocusedCellEditable()
        {
            if (this.NodeWithFocus == null || this.FocusedColumn == null)
            {
                return false;
            }

            GridCell cell = new GridCell(this.GetVisibleIndexByNode(this.NodeWithFocus),
                                         this.FocusedColumn.VisibleIndex);

            if (!CellIsNotReadOnly(cell))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports each stored node to the handler, then always ends the batch with
        /// EndBuildSelection, even when the view is disabled. A modal form skips both. In
        /// model-data view, nodes with a "row" state are skipped, and for scheme index 1 the parent
        /// path is sent as well.
        /// </summary>
        public void BuildSelection()
        {
            if (m_GBOMForm.bomIsModal)
            {
                return;
            }

            // Takes the stored IDs, including nodes not currently visible, in insertion order.
            int[] nodeIDs = SelectedBlock.NodeIDs;
            // Only pass the selection if this value is valid...
            if (m_GBOMForm.bomMessageHandler.IsBOMViewEnabled(m_schemeIdIndex))
            {
                for (int i = 0; i < nodeIDs.Length; ++i)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.FindNodeByID(nodeIDs[i]);
                    if (node != null)
                    {
                        if (m_viewInShowModelData > 0)
                        {
                            BomItemCookie item = node.Tag as BomItemCookie;
                            if (item.CellStates.Contains("row"))
                            {
                                continue;
                            }
                        }

                        if (m_viewInShowModelData > 0 && m_schemeIdIndex == 1)
                        {
                            int[] path = GetParentPath(node);
                            m_GBOMForm.bomMessageHandler.BuildSelection(getSchemeIdIndex(), ItemToPath(node), path);
                        }
                        else
                        {
                            int[] path = new int[0];
                            m_GBOMForm.bomMessageHandler.BuildSelection(getSchemeIdIndex(), ItemToPath(node), path);
                        }
                    }
                }
            }

            m_GBOMForm.bomMessageHandler.EndBuildSelection();
        }

        /// <summary>
        /// A default GridCell has row -1, so the new block has no rows and column -1.
        /// </summary>
        public void ClearSelection()
        {
            m_block = new Block(this, new GridCell());
            InvalidateBlock();
        }

        /// <summary>
        /// Called once per item of a selection built in code. The first item replaces the block
        /// with a full-width row, later items are added (or removed if already present), and the
        /// last item moves focus and redraws.
        /// </summary>
        public void Highlight( DevExpress.XtraTreeList.Nodes.TreeListNode theItem
                             , bool bFirst
                             , bool bLast)
        {
            if (bFirst)
                m_block = new Block(this, theItem);
            else
            {
                m_block.SingleRow(theItem, 0, this.VisibleColumns.Count - 1);
            }

            if (bLast)
            {
                ChangeFocusedCell();
                InvalidateBlock();
            }
        }

        /// <summary>
        /// Builds the zero-based Item Order path from the root down, e.g. a node with order 2 under
        /// a root with order 3 gives [2, 1]. In model-data view the walk stops at the first node,
        /// itself or an ancestor, carrying a "row" state, so the path starts below it. null gives
        /// an empty array.
        /// </summary>
        public int[] ItemToPath(DevExpress.XtraTreeList.Nodes.TreeListNode theItem)
        {
            List<int> path = new List<int>(10);

            while (theItem != null)
            {
                if (m_viewInShowModelData > 0)
                {
                    BomItemCookie item = theItem.Tag as BomItemCookie;
                    if (item.CellStates.Contains("row"))
                    {
                        break;
                    }
                }

                path.Insert(0, BOMTreeTools.getItemOrder(theItem) - 1);
                theItem = theItem.ParentNode;
            }

            int[] arrayPath = new int[path.Count];
            if (path.Count > 0)
            {
                path.CopyTo(arrayPath);
            }

            return arrayPath;
        }

        /// <summary>
        /// Same as ItemToPath but always walks up to the root, ignoring "row" states.
        /// </summary>
        public int[] ItemToPathFull(DevExpress.XtraTreeList.Nodes.TreeListNode theItem)
        {
            List<int> path = new List<int>(10);

            while (theItem != null)
            {
                path.Insert(0, BOMTreeTools.getItemOrder(theItem) - 1);
                theItem = theItem.ParentNode;
            }

            int[] arrayPath = new int[path.Count];
            if (path.Count > 0)
            {
                path.CopyTo(arrayPath);
            }

            return arrayPath;
        }

        /// <summary>
        /// The path of the node's parent chain only, without the node itself; root nodes and null
        /// give an empty array.
        /// </summary>
        public int[] GetParentPath(DevExpress.XtraTreeList.Nodes.TreeListNode theItem)
        {
            List<int> path = new List<int>(10);

            for (theItem = (theItem != null) ? theItem.ParentNode : null;
                 theItem != null;
                 theItem = theItem.ParentNode)
            {
                path.Insert(0, BOMTreeTools.getItemOrder(theItem) - 1);
            }

            int[] arrayPath = new int[path.Count];
            if (path.Count > 0)
            {
                path.CopyTo(arrayPath);
            }

            return arrayPath;
        }

        /// <summary>
        /// Item Order edits go to SetDetailId with the unconverted scheme index rather than through
        /// AddBOMOverride.
        /// </summary>
        private bool setItemNumber(DevExpress.XtraTreeList.Nodes.TreeListNode node, string itemValue)
        {
            int[] path = ItemToPath(node);
            bool checkpoint = m_GBOMForm.bomMessageHandler.SetDetailId(m_schemeIdIndex, path, itemValue);

            return checkpoint;
        }

        /// <summary>
        /// Sends one cell's new value to the handler and returns its change report. Item Order goes
        /// through setItemNumber. Other fields go through AddBOMOverride with the text and a
        /// numeric value, which for dates is a file time. Structure descriptions become their
        /// index, DateTime.MinValue becomes 0, and text in date-typed columns is parsed. A null
        /// value returns true without writing.
        /// </summary>
        public bool cellValueChanged(DevExpress.XtraTreeList.Nodes.TreeListNode node, 
                                     DevExpress.XtraTreeList.Columns.TreeListColumn column, 
                                     object newVal)
        {
            if (newVal == null)
            {
                return true;
            }

            bool checkpoint = false;
            int nSchemeId = getSchemeIdIndex();
            if (column.FieldName == "Item Order")
            {
                checkpoint |= setItemNumber(node, newVal.ToString());
            }
            else
            {
                int[] path = ItemToPath(node);
                long cellVal = 0;

                if( column.FieldName == "Default BOM Structure" )
                {
                    // Default BOM Structure needs a index value, not the actual string...
                    string idx = BomStructureStringToIdx(newVal.ToString());
                    // Text that is already an index, or matches no description, is passed on
                    // unchanged.
                    if (!string.IsNullOrEmpty(idx))
                    {
                        newVal = idx;
                    }
                }
                else if (newVal is DateTime)
                {
                    // Convert to filetime value to pass the scheme layer...
                    DateTime val = (DateTime)newVal;
                    // ClearCell's DateTime.MinValue means a blank date and is sent as 0;
                    // converting it to a file time would throw.
                    if (val == DateTime.MinValue)
                    {
                        //
                        // The user wants a blank date value so we need to handle
                        // the return of zero pass back any set value...
                        //
                        cellVal = 0;
                    }
                    else
                    {
                        try
                        {
                            // A Local value is marked Unspecified so ToLocalTime treats it as UTC
                            // and applies the local offset, instead of returning it unchanged.
                            if( val.Kind == DateTimeKind.Local )
                            {
                                val = System.DateTime.SpecifyKind(val, DateTimeKind.Unspecified);
                            }
                            
                            cellVal = val.ToLocalTime().ToFileTime();
                        }
                        catch (ArgumentOutOfRangeException except)
                        {
                            System.Console.WriteLine("DateTime.ToFileTime() caused {0}.", except);
                            return false;
                        }
                    }
                }
                else if (column.Tag.ToString() == "64" ||
                        (column.Tag.ToString() == "0" &&
                             ((column.FieldName == "Creation Date") ||
                              (column.FieldName == "Checked By Date") ||
                              (column.FieldName == "Eng. Approved By Date") ||
                              (column.FieldName == "Mfg. Approved By Date")))
                        )
                {
                    // after the copy and paste, we don't have the type set w/ the copy node... we should 
                    // use the user meta data's type: NT_DATE
                    //
                    // ORR, the new date editor in the BOM has a wrinkle there's only one date editor that can be defined...ie:
                    // The eng approval date in the scheme doesn't have a corresponding native type in the the engine...SO, we need
                    // to convert the cell value if it is text...since that's what it will be...

                    try
                    {
                        DateTime dt = DateTime.Parse(newVal.ToString());
                        cellVal = dt.ToLocalTime().ToFileTime();
                    }
                    catch (System.FormatException except)
                    {
                        System.Console.WriteLine("DateTime.Parse() caused {0}.", except);
                        return false;
                    }
                    catch (ArgumentOutOfRangeException except)
                    {
                        System.Console.WriteLine("DateTime.ToFileTime() caused {0}.", except);
                        return false;
                    }
                }

                try
                {
                    // Any exception from the handler is written to the console and the method
                    // returns false.
                    checkpoint = m_GBOMForm.bomMessageHandler.AddBOMOverride(nSchemeId, path, column.FieldName, newVal.ToString(), cellVal, path);
                }
                catch (System.NullReferenceException except)
                {
                    System.Console.WriteLine("{0} Caught exception #1.", except);
                }
                catch
                {
                    System.Console.WriteLine("Caught exception #2.");
                }
            }

            return checkpoint;
        }

        /// <summary>
        /// Expands every visible selected node and all its descendants.
        /// </summary>
        public void expandSelectedChildren()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNodes nodes = SelectedBlock.SortedNodesSelection();
            for (int i = 0; i < nodes.Count; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = nodes[i];
                node.ExpandAll();
            }
        }

        /// <summary>
        /// Leaves the tree's default editor in place when ColumnEditor has none for the column.
        /// </summary>
        public void getCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            RepositoryItem editor = ColumnEditor(e.Column, this.NodeWithFocus);
            if (editor != null)
            {
                e.RepositoryItem = editor;
            }
        }

        /// <summary>
        /// Chooses an editor from the column. Structure and thumbnail columns always get theirs;
        /// every other column gets one only while the form is inside GetCustomNodeCellEdit and not
        /// updating its view. Tag "0" columns are matched by field name, others by Tag value: "64"
        /// dates, "2" to "5" calc, "11" yes/no. Outside that window StringValid and DefaultValue
        /// therefore see null for all but the structure and thumbnail columns.
        /// </summary>
        private RepositoryItem ColumnEditor(DevExpress.XtraTreeList.Columns.TreeListColumn e_Column, DevExpress.XtraTreeList.Nodes.TreeListNode nodeWithFocus)
        {
            if (e_Column.FieldName == "Default BOM Structure")
            {
                return m_GBOMForm.bomStructureImageComboBox;
            }
            else if (e_Column.FieldName == "Thumbnail")
            {
                return m_GBOMForm.bomThumbnailEditor;
            }

            if (!m_GBOMForm.InGetCustomNodeCellEdit || m_GBOMForm.InUpdateView)
            {
                return null;
            }

            //
            // Columns with no extended properties can ony have strongly typed properties accessed
            // by the user...
            //

            if (e_Column.Tag.ToString() == "0")
            {
                if (e_Column.FieldName == "Base Unit")
                {
                    return m_GBOMForm.bomUnitPopupContainerEdit;
                }
                else if (e_Column.FieldName == "Design State")
                {
                    return m_GBOMForm.bomDesignStateEditor;
                }
                else if(e_Column.FieldName == "Base Quantity")
                {
                    return m_GBOMForm.bomParamPopupContainerEdit;
                }
                else if(e_Column.FieldName == "Material")
                {
                    return m_GBOMForm.bomMaterialComboBox;
                }
                else if (e_Column.FieldName == "Creation Date" ||
                         e_Column.FieldName == "Checked By Date" ||
                         e_Column.FieldName == "Eng. Approved By Date" ||
                         e_Column.FieldName == "Mfg. Approved By Date")
                {
                    return m_GBOMForm.bomDateEditor;
                }
            }
            else
            {
                if (e_Column.Tag.ToString() == "64")
                {
                    return m_GBOMForm.bomDateEditor;
                }
                else if (e_Column.Tag.ToString() == "2" ||
                         e_Column.Tag.ToString() == "3" ||
                         e_Column.Tag.ToString() == "4" || 
                         e_Column.Tag.ToString() == "5")
                {
                    return m_GBOMForm.bomCalcEditor;
                }
                else if (e_Column.Tag.ToString() == "11")
                {
                    return m_GBOMForm.bomYesNoEditor;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets up the Material, Base Unit and Base Quantity drop-downs for a newly focused node.
        /// Each runs only if its column is visible, the node differs from the one last cached for
        /// it, the node has no "row" state and the cell is not read-only. Handler exceptions are
        /// written to the console and not rethrown.
        /// </summary>
        public void UpdateCellEditors(DevExpress.XtraTreeList.Nodes.TreeListNode currentFocusedNode)
        {
            if (currentFocusedNode == null)
            {
                return;
            }

            // for Material
            DevExpress.XtraTreeList.Columns.TreeListColumn material = this.Columns["Material"];
            if (material != null && material.VisibleIndex > -1 &&
                m_lastCachedNodeforMaterials != currentFocusedNode)
            {
                // The cache is updated before the checks, so a node that fails them is not checked
                // again until focus moves away.
                m_lastCachedNodeforMaterials = currentFocusedNode;

                BomItemCookie curNode = NodeWithFocus.Tag as BomItemCookie;
                if (!curNode.CellStates.Contains("row") &&
                    !BOMTreeTools.isReadOnlyStyle(getCellStyle(material, currentFocusedNode)))
                {
                    int[] path = ItemToPath(currentFocusedNode);
                    try
                    {
                        m_GBOMForm.bomMessageHandler.InitMaterialDropDown(getSchemeIdIndex(), path);
                    }
                    catch (System.NullReferenceException except)
                    {
                        System.Console.WriteLine("Caught null ref exception #1.", except);
                    }
                    catch
                    {
                        System.Console.WriteLine("Caught exception #2.");
                    }
                }
            }

            // for Unit
            material = this.Columns["Base Unit"];
            if (material != null && material.VisibleIndex > -1 &&
                m_lastCachedNodeforUnits != currentFocusedNode)
            {
                // Same caching as for Material, for the unit popup.
                m_lastCachedNodeforUnits = currentFocusedNode;

                BomItemCookie curNode = m_lastCachedNodeforUnits.Tag as BomItemCookie;
                if (!curNode.CellStates.Contains("row") &&
                    !BOMTreeTools.isReadOnlyStyle(getCellStyle(material, currentFocusedNode)))
                {
                    int[] path = ItemToPath(m_lastCachedNodeforUnits);
                    try
                    {
                        m_GBOMForm.bomMessageHandler.InitUnitPopup(getSchemeIdIndex(), path);
                    }
                    catch (System.NullReferenceException except)
                    {
                        System.Console.WriteLine("Caught null ref exception #1.", except);
                    }
                    catch
                    {
                        System.Console.WriteLine("Caught exception #2.");
                    }
                }
            }

            // for Param
            material = this.Columns["Base Quantity"];
            if (material != null && material.VisibleIndex > -1 &&
                m_lastCachedNodeforParameters != currentFocusedNode)
            {
                // Same caching again, for the parameter popup.
                m_lastCachedNodeforParameters = currentFocusedNode;

                BomItemCookie curNode = m_lastCachedNodeforParameters.Tag as BomItemCookie;
                if (!curNode.CellStates.Contains("row") &&
                    !BOMTreeTools.isReadOnlyStyle(getCellStyle(material, currentFocusedNode)))
                {
                    int[] path = ItemToPath(m_lastCachedNodeforParameters);
                    try
                    {
                        m_GBOMForm.bomMessageHandler.InitParamPopup(getSchemeIdIndex(), path);
                    }
                    catch (System.NullReferenceException except)
                    {
                        System.Console.WriteLine("Caught null ref exception #1.", except);
                    }
                    catch
                    {
                        System.Console.WriteLine("Caught exception #2.");
                    }
                }
            }
        }

        /// <summary>
        /// Forces the next UpdateCellEditors call to set up all three drop-downs again.
        /// </summary>
        public void ClearCachedNodes()
        {
            m_lastCachedNodeforMaterials = null;
            m_lastCachedNodeforUnits = null;
            m_lastCachedNodeforParameters = null;
        }

        /// <summary>
        /// Cancels editing for the first column in model-data view and for cells that are not
        /// editable. Unit Quantity and columns related to Total Quantity are also refused whenever
        /// more than one row is selected.
        /// </summary>
        public void showingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (viewInShowModelData > 0 && this.FocusedColumn == this.Columns[0])
            {
                e.Cancel = true; 
            }
            else if (FocusedCellEditable())
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }

            if (this.SelectedNodesCount > 1)
            {
                if (this.FocusedColumn.FieldName == "Unit Quantity" || 
                    BOMTreeTools.relatedColumnName(this.FocusedColumn, "Total Quantity"))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Writes a value through the normal editor path: opens the editor, sets its value, and
        /// closes it so the tree commits it. Editing is then switched off again.
        /// </summary>
        public void EditValueShowingEditor(string formula)
        {
            this.OptionsBehavior.Editable = true;
            ShowEditor();
            this.ActiveEditor.EditValue = formula;
            this.CloseEditor();
            this.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// When the handler has a formula for the cell, the editor shows the formula instead of the
        /// value, unmodified and fully selected. Otherwise an empty calc editor is marked modified,
        /// so closing it still commits a value.
        /// </summary>
        public void shownEditor(object sender, System.EventArgs e)
        {
            string strData = string.Empty;
            int success = FormulaFromFocusedCell(out strData);
            if (success == RESULT_SUCCESS)
            {
                this.ActiveEditor.EditValue = strData;
                this.ActiveEditor.IsModified = false;
                this.ActiveEditor.SelectAll();
            }
            else
            {
                if (this.FocusedColumn != null && this.NodeWithFocus != null)
                {
                    RepositoryItem editor = ColumnEditor(this.FocusedColumn, this.NodeWithFocus);
                    if (editor != null && editor.Name == "bomCalcEditor")
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(this.ActiveEditor.EditValue)))
                        {
                            //
                            // If we're getting an empty calc, we're opening a new editor...
                            // This should take state change that we don't need to commit to 
                            // the scheme yet or we won't be able to satisfy the logic to
                            // update the quantity grid...
                            //
                            this.ActiveEditor.IsModified = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the exception mode to NoAction for every invalid editor value.
        /// </summary>
        public void invalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// The tree may change its focused node only through ChangeFocusedCell or right after the
        /// editor closed; any other focus move is refused, so the block decides focus.
        /// </summary>
        public void beforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (!IsFlagOn(flags.inChangeCellFocus) &&
                !IsFlagOn(flags.hiddenEditor))
            {
                e.CanFocus = false;
            }
        }

        /// <summary>
        /// While a column is dragged, the block follows the focused column. During
        /// ChangeFocusedCell or after the editor closed, the form is only notified. Any other
        /// column change is turned back into the block's start column by ChangeFocusedCell, and the
        /// scroll position saved before it is put back.
        /// </summary>
        public void focusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (m_GBOMForm.InUpdateView)
            {
                return;
            }

            if (this.State == TreeListState.ColumnDragging)
            {
                SetFlag(flags.selectionFromFocusedColumn);
                CheckFocusedCellInBlock();
                return;
            }

            if (IsFlagOn(flags.inChangeCellFocus) ||
                IsFlagOn(flags.hiddenEditor))
            {
                m_GBOMForm.selectionChanged(sender, e);
                return;
            }

            int columnVisibleIndex = (e.Column != null) ? e.Column.VisibleIndex : -1;
            if (columnVisibleIndex != m_block.CellStart.Column)
            {
                int savedLeftCoord = this.LeftCoord;
                int savedTopIndex = this.TopVisibleNodeIndex;
                ChangeFocusedCell();
                if (m_block.CellStart != m_block.CellEnd)
                {
                    this.LeftCoord = savedLeftCoord;
                    this.TopVisibleNodeIndex = savedTopIndex;
                }
            }
        }

        /// <summary>
        /// Marks each stored node with the old-selection state, saves the focused node's path, then
        /// empties the block's node IDs while keeping its columns.
        /// </summary>
        public void saveItemSelectedState()
        {
            int[] nodeIDs = SelectedBlock.NodeIDs;
            for (int i = 0; i < nodeIDs.Length; ++i)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.FindNodeByID(nodeIDs[i]);
                if (node != null)
                {
                    m_GBOMForm.setItemState(this, node, getSchemeIdIndex(), (uint)item_state.Normal, (uint)item_state_mask.isOldSelection);
                }
            }

            SaveFocusedNodePath();
            ClearNodeIDs();
        }

        public void ClearNodeIDs()
        {
            SelectedBlock.ClearNodeIDs();
        }

        /// <summary>
        /// Saves nothing during a row drag; RestoreFocusedNode then uses the row index it is given.
        /// </summary>
        public void SaveFocusedNodePath()
        {
            if (IsFlagOn(flags.rowDrag))
            {
                //
                // The row lengths have invalidated our path adjustment so once we start to move
                // rows around, we can't jump kick back in until we do it all again...
                //
                m_focusedRowPath = null;
                return;
            }

            m_focusedRowPath = this.ItemToPath(NodeWithFocus);
        }

        /// <summary>
        /// Finds the node at the saved path with a tree walk and focuses it if it is in the block.
        /// Without a saved path it uses rowIdx. With neither, it anchors on the first visible
        /// stored node. The saved path is used at most once.
        /// </summary>
        public void RestoreFocusedNode(int rowIdx)
        {
            if (m_focusedRowPath == null && rowIdx == -1)
            {
                //
                // No new saved focused index and not being told that
                // we can use something that is in our selection structure...
                // We are going to point that we have no selection at this point
                // since no valid rows have been set as having the focused style...
                //

                if (SelectedBlock.SetFocusedNode(-1))
                {
                    ChangeFocusedCell();
                }

                return;
            }

            if (m_focusedRowPath != null)
            {
                ArrayList visiblePaths = new ArrayList(1);
                visiblePaths.Add(m_focusedRowPath);
                m_focusedRowPath = null;
                // The walk visits only the branches leading to the saved path and stops once it is
                // found.
                TreeListNodePathsOperation iterOp = new TreeListNodePathsOperation(this, visiblePaths);
                NodesIterator.DoOperation(iterOp);
                if (iterOp.Result.Count == 1)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.FindNodeByID((int)iterOp.Result[0]);
                    rowIdx = this.GetVisibleIndexByNode(node);
                }
            }

            // Focus moves only to a row already in the block; otherwise the current focus stays.
            if (SelectedBlock.BetweenNodes(rowIdx))
            {
                SelectedBlock.SetFocusedNode(rowIdx);
                ChangeFocusedCell();
            }
        }
        #endregion
    }
}
