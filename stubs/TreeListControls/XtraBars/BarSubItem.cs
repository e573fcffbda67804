// Stand-in for the tree-list/editor control suite: a toolbar item that opens further items.
namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(); }
        public LinksInfo LinksPersistInfo { get; private set; }
    }
}
