// Stand-in for PowerPoint's automation interop: the text in a frame.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextRange
    {
        string Text { get; set; }
        float BoundWidth { get; }
        float BoundHeight { get; }
        ParagraphFormat ParagraphFormat { get; }
    }
}
