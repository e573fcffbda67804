// Stand-in for the tree-list/editor control suite: vertical text alignment.
namespace DevExpress.Utils
{
    public enum VertAlignment { Default, Center }
}
