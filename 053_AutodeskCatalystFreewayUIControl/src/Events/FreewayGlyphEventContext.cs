/*
 * Event context for a glyph that adds the glyph item ID and flyout ID to what the base context
 * holds. The constructor takes doc before sender but passes them to the base as sender, then doc.
 */
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events
{
    public class FreewayGlyphEventContext : Autodesk.Catalyst.Components.Framework.Events.EventContext
    {
        string mGlyphItemID;
        string mGlyphFOutItemID;

        public FreewayGlyphEventContext(Application application, Document doc, object sender,string glyphID,string FlyoutID) : base(application, sender, doc)
        {
            mGlyphItemID = glyphID;
            mGlyphFOutItemID = FlyoutID;
        }

        public string GlyphItemID
        {
            get { return mGlyphItemID; }
        }

        public string GlyphFlyoutID
        {
            get { return mGlyphFOutItemID; }
        }
    }
}
