// Stand-in for the drafting host's COM automation interop (the current release): the layouts of a drawing.
using System.Collections;

namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadLayouts : IEnumerable
    {
    }
}
