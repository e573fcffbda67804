// Stand-in for the modeller's command layer: a command state that shows a glyph in the view.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public interface IGlyphable
    {
        /// <summary>Where the glyph shows.</summary>
        Autodesk.Catalyst.Components.Core.Math.Point3d SetGlyph3DPosition { set; }

        void ShowGlyph();

        void HideGlyph();
    }
}
