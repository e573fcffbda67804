namespace CustomTreeListLib
{
    /// <summary>Events the control reports to the host through TreeControlDotNET.Message.</summary>
    public enum CustomEventType
    {
        Click, MouseClick, MouseDown, MouseUp, MouseMove, CellLeftMouseDoubleClick, CellRightMouse,
        CellValueChanged, ShowingEditor, BeforeExpand, AfterExpand, AfterCollapse, SortNode, FilterNode,
        DragOver, DragDrop, VScrollbarDrag, HScrollbarDrag, InsertColumn, DeleteColumn, PasteData,
        PasteTable, CopyTable,
    }

    public enum CustomHitInfoType { None, Empty, Cell, RowEdge, ColumnHeader, ColumnEdge, RowButton }

    public enum CustomSortOrder { None, Asc, Desc }

    public enum CustomMouseButtons { None, Left, Right, Middle }

    public enum CustomDragDropEffects { None, Copy, Move, Link, Scroll, All }

    /// <summary>What an image handle passed to AddImage is.</summary>
    public enum ImageType { Bitmap, Icon }

    /// <summary>The in-place editor AddColumn gives a column (its type argument).</summary>
    public enum ColumnEditType { eTextEdit, eMemoEdit, eCheckEdit }

    /// <summary>The view options SetViewOptions switches, by number.</summary>
    public enum CustomViewOptionsFlags
    {
        AutoCalcPreviewLineCount, AutoWidth, ShowButtons, ShowColumns, ShowFocusedFrame, ShowHorzLines,
        ShowIndentAsRowStyle, ShowIndicator, ShowPreview, ShowRoot, ShowRowFooterSummary, ShowSummaryFooter,
        ShowVertLines,
    }

    /// <summary>The behaviour options SetBehaviorOptions switches, by number.</summary>
    public enum CustomBehaviorOptionsFlags
    {
        AutoChangeParent, AutoMoveRowFocus, AutoNodeHeight, AutoSelectAllInEditor, CanCloneNodesOnDrop,
        CloseEditorOnLostFocus, DragNodes, Editable, EnterMovesNextColumn, ExpandNodeOnDrag,
        KeepSelectedOnClick, MouseUpEditorActivation, MoveOnEdit, MultiSelect, PopulateServiceColumns,
        ResizeNodes, ShowToolTips,
    }

    /// <summary>The column options SetColumnOptions switches, by number.</summary>
    public enum CustomColumnOptionsFlags { AllowEdit, AllowMove, AllowSize, AllowSort, FixedWidth, ReadOnly, ShowInCustomizationForm }

    /// <summary>The paint styles SetLookStyle picks, by number; any other number follows the system theme.</summary>
    public enum CustomControlStyle { Default, Flat, Style3D, Office2003 }
}
