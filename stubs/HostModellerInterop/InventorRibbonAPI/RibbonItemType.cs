// Stand-in for the host modeller's ribbon API: the kinds of command items the API adds to the ribbon and
// the quick access toolbar. The numeric values come from lost host headers and are chosen here.
namespace InventorRibbonAPI
{
    public enum RibbonItemType
    {
        kSplitMenu,
        kSplitMenuSynchronized,
        kList,
        kListSynchronized,
        kToggle,
        kGallery
    }
}
