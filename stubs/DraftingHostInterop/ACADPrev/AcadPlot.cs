// Stand-in for the drafting host's COM automation interop (the release before the current one): plotting of a drawing.
namespace ACADPrev
{
    public interface AcadPlot
    {
        int NumberOfCopies { get; set; }
        void SetLayoutsToPlot(object layoutList);
        bool PlotToDevice(object plotConfig);
    }
}
