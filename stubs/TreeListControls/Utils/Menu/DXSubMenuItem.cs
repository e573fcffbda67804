// Stand-in for the tree-list/editor control suite: a menu item holding further items.
namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { Items = new DXMenuItemCollection(); }
        public DXMenuItemCollection Items { get; private set; }
    }
}
