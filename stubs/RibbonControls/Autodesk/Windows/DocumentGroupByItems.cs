// Stand-in for the ribbon library: how the application menu groups its document lists.

namespace Autodesk.Windows
{
    public enum DocumentGroupByItems
    {
        ByDate,
        ByState,
        ByType
    }
}
