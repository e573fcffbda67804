// Stand-in for PowerPoint's automation interop: the text frame of a shape.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextFrame
    {
        float MarginLeft { get; set; }
        float MarginRight { get; set; }
        float MarginTop { get; set; }
        float MarginBottom { get; set; }
        MsoTriState WordWrap { get; set; }
        TextRange TextRange { get; }
    }
}
