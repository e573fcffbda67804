// Stand-in for Excel's automation interop: a drawing object.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public interface Shape
    {
        TextFrame2 TextFrame2 { get; }
        FillFormat Fill { get; }
        LineFormat Line { get; }
        MsoTriState LockAspectRatio { get; set; }
        float Top { get; set; }
        float Left { get; set; }
        float Height { get; set; }
        float Width { get; set; }
        float Rotation { get; set; }
        void Delete();
    }
}
