// Stand-in for PowerPoint's automation interop: the alignment of a paragraph.
namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpParagraphAlignment
    {
        ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3, ppAlignJustify = 4
    }
}
