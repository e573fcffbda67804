// Stand-in for PowerPoint's automation interop: the slide size and orientation.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface PageSetup
    {
        MsoOrientation SlideOrientation { get; set; }
        float SlideHeight { get; }
        float SlideWidth { get; }
    }
}
