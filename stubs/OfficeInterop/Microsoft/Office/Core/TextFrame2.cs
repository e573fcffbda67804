// Stand-in for Office (shared types)'s automation interop: the text of a shape.
namespace Microsoft.Office.Core
{
    public interface TextFrame2
    {
        TextRange2 TextRange { get; }
    }
}
