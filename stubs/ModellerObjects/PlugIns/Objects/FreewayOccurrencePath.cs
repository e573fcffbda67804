// Stand-in for the modeller's object model: the path of component instances from the root to an
// occurrence.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayOccurrencePath : PathedObject
    {
        public FreewayOccurrencePath()
        {
        }

        public FreewayOccurrencePath(FreewayOccurrencePath other)
            : base(other)
        {
        }
    }
}
