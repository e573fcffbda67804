// Stand-in for the modeller's command layer: a ribbon selection state that also shows a glyph (its
// text and tool tip) at the place the interactor gives it.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GlyphableSelectionCommandStateRbC : SelectionCommandStateRbC
    {
        public GlyphableSelectionCommandStateRbC(Application application, FreewayCmdInteractor interactor, string name, bool notify)
            : base(application, interactor, name, notify)
        {
        }

        public string GlyphText { get; set; }

        public string GlyphToolTipIdentifier { get; set; }
    }
}
