// Stand-in for the modeller's command layer: an on/off option shown as a glyph in the view as well as
// a toggle on the context page.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GlyphableToggleOptionCommandState : ToggleOptionCommandState
    {
        public GlyphableToggleOptionCommandState(Application application, FreewayCmdInteractor interactor, Image glyphImage)
            : base(application, interactor)
        {
            GlyphImage = glyphImage;
        }

        public Image GlyphImage { get; private set; }

        /// <summary>The icon of the toggle on the context page.</summary>
        public Image ControlIcon { get; set; }

        /// <summary>Whether the toggle can be used.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>The name of the glyph's tool tip.</summary>
        public string GlyphToolTipIdentifier { get; set; }

        /// <summary>Whether the glyph has been made.</summary>
        public bool HasGlyph { get; private set; }

        /// <summary>Where the glyph sits in the command's glyph grid, and its first offsets.</summary>
        public void SetGlyphPlacementIndex(int u, int v, int offsetU, int offsetV)
        {
            GlyphPlacement = new System.Drawing.Point(u, v);
            GlyphOffset = new System.Drawing.Point(offsetU, offsetV);
        }

        public System.Drawing.Point GlyphPlacement { get; private set; }

        public System.Drawing.Point GlyphOffset { get; private set; }

        public void CreateGlyph()
        {
            HasGlyph = true;
        }
    }
}
