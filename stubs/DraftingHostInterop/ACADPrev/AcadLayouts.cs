// Stand-in for the drafting host's COM automation interop (the release before the current one): the layouts of a drawing.
using System.Collections;

namespace ACADPrev
{
    public interface AcadLayouts : IEnumerable
    {
    }
}
