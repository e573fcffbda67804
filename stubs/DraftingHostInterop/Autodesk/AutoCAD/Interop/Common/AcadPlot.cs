// Stand-in for the drafting host's COM automation interop (the current release): plotting of a drawing.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadPlot
    {
        int NumberOfCopies { get; set; }
        void SetLayoutsToPlot(object layoutList);
        bool PlotToDevice(object plotConfig);
    }
}
