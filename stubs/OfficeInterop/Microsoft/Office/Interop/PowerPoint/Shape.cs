// Stand-in for PowerPoint's automation interop: a shape.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Shape
    {
        TextFrame2 TextFrame2 { get; }
        TextFrame TextFrame { get; }
        FillFormat Fill { get; }
        LineFormat Line { get; }
        MsoTriState LockAspectRatio { get; set; }
        float Top { get; set; }
        float Left { get; set; }
        float Height { get; set; }
        float Width { get; set; }
        float Rotation { get; set; }
        void ZOrder(MsoZOrderCmd ZOrderCmd);
        ShapeRange Duplicate();
        void Delete();
    }
}
