// Stand-in for the modeller's object model: the assembly relationships of a component.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRelationships
    {
        private readonly List<object> mRelationships = new List<object>();

        public int Count
        {
            get { return mRelationships.Count; }
        }
    }
}
