// Stand-in for the framework's overlay controls: what a strip menu reports (the menu, and the entry
// shown, hidden or chosen).
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public class StripMenuEventContext : EventContext
    {
        public StripMenuEventContext(Application application, HeadsUpDisplay menu, StripMenuItem item)
            : base(application, menu, menu.Document)
        {
            Item = item;
        }

        public StripMenuItem Item { get; private set; }
    }
}
