// Stand-in for the host modeller's interop: the occurrences of an assembly.
using System.Collections.Generic;

namespace Inventor
{
    public class ComponentOccurrences : HostList<ComponentOccurrence>
    {
        internal ComponentOccurrences(IEnumerable<ComponentOccurrence> items) : base(items)
        {
        }
    }
}
