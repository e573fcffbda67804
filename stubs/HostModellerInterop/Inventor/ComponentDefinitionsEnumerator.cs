// Stand-in for the host modeller's interop: the component definitions of a bill of materials row.
using System.Collections.Generic;

namespace Inventor
{
    public class ComponentDefinitionsEnumerator : HostList<ComponentDefinition>
    {
        internal ComponentDefinitionsEnumerator(IEnumerable<ComponentDefinition> items) : base(items)
        {
        }
    }
}
