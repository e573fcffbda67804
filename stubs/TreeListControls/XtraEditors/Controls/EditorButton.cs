// Stand-in for the tree-list/editor control suite: a button of an editor.
namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }
}
