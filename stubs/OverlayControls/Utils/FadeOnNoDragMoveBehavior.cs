// Stand-in for the framework's overlay controls: the behaviour that fades a heads-up display while the
// pointer is away from it and no drag moves over it (the fading itself is the renderer's).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Utils
{
    public class FadeOnNoDragMoveBehavior : HeadsUpDisplayBehavior
    {
        public FadeOnNoDragMoveBehavior(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
