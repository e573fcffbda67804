// Stand-in for PowerPoint's automation interop: the look of text.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Font
    {
        string Name { get; set; }
        float Size { get; set; }
        ColorFormat Color { get; }
    }
}
