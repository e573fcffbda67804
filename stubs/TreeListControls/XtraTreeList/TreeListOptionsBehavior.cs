// Stand-in for the tree-list/editor control suite: behaviour options of a tree list.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior : BaseOptions
    {
        public bool Editable { get; set; } = true;
        public bool MoveOnEdit { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool ExpandNodeOnDrag { get; set; } = true;
        public bool ShowToolTips { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AutoNodeHeight { get; set; } = true;
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoFocusNewNode { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoMoveRowFocus { get; set; }
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
        public bool ImmediateEditor { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool UseTabKey { get; set; }
        public bool ShowEditorOnMouseUp { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
        public bool EnableFiltering { get; set; }
    }
}
