/*
 * Defines the single-argument callback type that glyph events use.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events 
{
    /// <summary>
    /// Handlers return nothing; answers come back through the context, as with mIsValid.
    /// </summary>
    public delegate void FreewayGlyphEventContextHandler(FreewayGlyphEventContext context);
}
