// Stand-in for the drafting host's COM automation interop (the current release): an open drawing.
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public interface AcadDocument
    {
        AcadLayout ActiveLayout { get; }
        AcadLayouts Layouts { get; }
        AcadPlot Plot { get; }
        object GetVariable(string Name);
        void SetVariable(string Name, object Value);
        void Close(object SaveChanges, object FileName);
    }
}
