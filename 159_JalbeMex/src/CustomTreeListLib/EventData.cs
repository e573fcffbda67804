using System;

namespace CustomTreeListLib
{
    /// <summary>A cell, by node ID and column index.</summary>
    public class CellPosition : EventArgs
    {
        public CellPosition(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class MousePositionData : EventArgs
    {
        public MousePositionData(int x, int y) { X = x; Y = y; }
        public int X { get; private set; }
        public int Y { get; private set; }
    }

    public class MouseButtonData : MousePositionData
    {
        public MouseButtonData(int x, int y, CustomMouseButtons button) : base(x, y) { Button = button; }
        public CustomMouseButtons Button { get; private set; }
    }

    public class CellLeftDoubleClickData : MousePositionData
    {
        public CellLeftDoubleClickData(int row, int column, int x, int y) : base(x, y) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class CellRightClickData : CellLeftDoubleClickData
    {
        public CellRightClickData(int row, int column, int x, int y, CustomMouseButtons button) : base(row, column, x, y) { Button = button; }
        public CustomMouseButtons Button { get; private set; }
    }

    public class ExpandCollapseData : EventArgs
    {
        public ExpandCollapseData(int row) { Row = row; }
        public int Row { get; private set; }
    }

    /// <summary>Two nodes to order by a column; the host writes its answer into result.</summary>
    public class SortNodeData : EventArgs
    {
        public SortNodeData(int column, int row1, int row2, int sortOrder, int result)
        {
            this.column = column; this.row1 = row1; this.row2 = row2; this.sortOrder = sortOrder; this.result = result;
        }

        public int column;
        public int row1;
        public int row2;
        public int sortOrder;
        public int result;
    }

    /// <summary>A node to filter; the host sets Handled when it decided the node's visibility.</summary>
    public class FilterNodeData : EventArgs
    {
        public FilterNodeData(int row) { Row = row; }
        public int Row { get; private set; }
        public bool Handled { get; set; }
    }

    public class MouseDragData : MousePositionData
    {
        public MouseDragData(int row, int x, int y, int keyState, int effects) : base(x, y) { Row = row; KeyState = keyState; Effects = effects; }
        public int Row { get; private set; }
        public int KeyState { get; private set; }
        public int Effects { get; private set; }
    }
}
