/*
 * Extends the glyph event context with the text-box value given at construction and a validity
 * flag that starts true; both are public fields that any holder of the context can change.
 */
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events
{
    public class FreewayEditableGlyphEventContext : FreewayGlyphEventContext
    {
        public string mTextBoxValue;
        public bool mIsValid = true;

        public FreewayEditableGlyphEventContext(Application application, Document doc, object sender,
            string glyphID,string glyphMenuId,string textBoxValue) : base(application, doc, sender,glyphID,glyphMenuId)
        {
            mTextBoxValue = textBoxValue;
        }
    }
}
