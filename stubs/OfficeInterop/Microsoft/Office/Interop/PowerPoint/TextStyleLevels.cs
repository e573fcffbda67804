// Stand-in for PowerPoint's automation interop: the outline levels of a text style.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextStyleLevels
    {
        TextStyleLevel this[int Level] { get; }
    }
}
