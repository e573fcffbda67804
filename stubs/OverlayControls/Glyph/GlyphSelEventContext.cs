// Stand-in for the framework's overlay controls: a glyph (an item of a glyph menu) was picked; ID names it.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using EventContext = Autodesk.Catalyst.Components.Framework.Events.EventContext;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class GlyphSelEventContext : EventContext
    {
        public GlyphSelEventContext(Application application, string id)
            : base(application, EventContextTiming.Immediate)
        {
            ID = id;
        }

        public string ID { get; private set; }
    }
}
