// Stand-in for PowerPoint's automation interop: an outline level of a text style.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextStyleLevel
    {
        Font Font { get; }
    }
}
