// Stand-in for the tree-list/editor control suite: horizontal text alignment.
namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Center, Far }
}
