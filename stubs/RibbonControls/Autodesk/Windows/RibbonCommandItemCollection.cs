// Stand-in for the ribbon library: an ordered list of command items.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonCommandItemCollection : ObservableCollection<RibbonCommandItem>
    {
    }
}
