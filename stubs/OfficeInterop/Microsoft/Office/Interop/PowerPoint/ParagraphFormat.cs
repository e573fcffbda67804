// Stand-in for PowerPoint's automation interop: the paragraph settings of text.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface ParagraphFormat
    {
        PpParagraphAlignment Alignment { get; set; }
    }
}
