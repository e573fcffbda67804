// Stand-in for the file server client's batch plot library: tells whether two paper sizes are the same sheet.
namespace Connectivity.Common.BatchPlot
{
    public delegate bool MatchPaperSize(PaperSize sizeA, PaperSize sizeB);
}
