// Stand-in for PowerPoint's automation interop: the slides of a presentation.
using System.Collections;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Slides : IEnumerable
    {
        int Count { get; }
    }
}
