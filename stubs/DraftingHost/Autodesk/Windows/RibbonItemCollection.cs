// Stand-in for the ribbon library's item collection.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonItemCollection : Collection<RibbonItem>
    {
    }
}
