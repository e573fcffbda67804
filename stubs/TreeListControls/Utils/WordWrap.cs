// Stand-in for the tree-list/editor control suite: text wrapping of an appearance.
namespace DevExpress.Utils
{
    public enum WordWrap { Default, NoWrap }
}
