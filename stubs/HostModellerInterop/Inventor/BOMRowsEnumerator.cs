// Stand-in for the host modeller's interop: the rows of a bill of materials view.
using System.Collections.Generic;

namespace Inventor
{
    public class BOMRowsEnumerator : HostList<BOMRow>
    {
        internal BOMRowsEnumerator(IEnumerable<BOMRow> items) : base(items)
        {
        }
    }
}
