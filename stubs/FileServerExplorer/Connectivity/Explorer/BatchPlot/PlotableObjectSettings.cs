// Stand-in for the file server explorer's batch plot framework: which versions of referenced files to print.
namespace Connectivity.Explorer.BatchPlot
{
    public class PlotableObjectSettings
    {
    }
}
