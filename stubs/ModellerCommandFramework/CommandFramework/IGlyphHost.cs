// Stand-in for the modeller's command layer: an interactor whose glyphs belong to one of its states.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public interface IGlyphHost
    {
        /// <summary>The state whose glyph shows.</summary>
        IGlyphable GlyphOwner { set; }

        /// <summary>Where the glyph shows.</summary>
        Autodesk.Catalyst.Components.Core.Math.Point3d GetGlyphPosition { get; }
    }
}
