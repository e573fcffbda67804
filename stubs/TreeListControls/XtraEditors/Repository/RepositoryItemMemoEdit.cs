// Stand-in for the tree-list/editor control suite: settings of a text-based in-place editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }
}
