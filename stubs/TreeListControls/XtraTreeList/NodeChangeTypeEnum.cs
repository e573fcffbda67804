// Stand-in for the tree-list/editor control suite: what changed in a NodeChanged event.
namespace DevExpress.XtraTreeList
{
    public enum NodeChangeTypeEnum { Add, Remove, Value, Expanded }
}
