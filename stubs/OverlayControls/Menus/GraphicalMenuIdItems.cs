// Stand-in for the framework's overlay controls: the items of a graphical menu whose items are
// known by id.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenuIdItems : HeadsUpDisplayItems, IEnumerable<GraphicalMenuIdItem>
    {
        IEnumerator<GraphicalMenuIdItem> IEnumerable<GraphicalMenuIdItem>.GetEnumerator()
        {
            return this.List.OfType<GraphicalMenuIdItem>().GetEnumerator();
        }
    }
}
