// Stand-in for PowerPoint's automation interop: a text style.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface TextStyle
    {
        TextStyleLevels Levels { get; }
    }
}
