// Stand-in for the file server explorer's batch plot framework: the preview of a page; the stand-in shows none.
namespace Connectivity.Explorer.BatchPlot
{
    public class DefaultPlotPreviewProvider
    {
    }
}
