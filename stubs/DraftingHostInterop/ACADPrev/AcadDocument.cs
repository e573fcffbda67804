// Stand-in for the drafting host's COM automation interop (the release before the current one): an open drawing.
namespace ACADPrev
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
