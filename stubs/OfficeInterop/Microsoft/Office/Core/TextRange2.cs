// Stand-in for Office (shared types)'s automation interop: a run of text.
namespace Microsoft.Office.Core
{
    public interface TextRange2
    {
        Font2 Font { get; }
    }
}
