// Stand-in for the modeller's object model: the named views of a document, in order.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayNamedViews : List<FreewayNamedView>
    {
        /// <summary>The first named view of that name, or null.</summary>
        public FreewayNamedView GetNamedViewByName(string name)
        {
            return Find(v => v.NamedViewName == name);
        }
    }
}
