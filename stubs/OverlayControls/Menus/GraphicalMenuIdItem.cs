// Stand-in for the framework's overlay controls: an item of a graphical menu known by its id.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenuIdItem : GraphicalMenuItem
    {
        public GraphicalMenuIdItem(HeadsUpDisplay headsUpDisplay, string id)
            : base(headsUpDisplay)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
