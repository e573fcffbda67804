// Stand-in for the host modeller's interop: the views of a bill of materials.
using System.Collections.Generic;

namespace Inventor
{
    public class BOMViews : HostList<BOMView>
    {
        internal BOMViews(IEnumerable<BOMView> items) : base(items)
        {
        }
    }
}
