// Stand-in for the file server explorer's batch plot framework: the handler of files without sheets.
namespace Connectivity.Explorer.BatchPlot
{
    public class DefaultPrintHandler
    {
        // The sheet name of a file printed as a whole.
        public const string NO_NAME_SHEET = "";
    }
}
