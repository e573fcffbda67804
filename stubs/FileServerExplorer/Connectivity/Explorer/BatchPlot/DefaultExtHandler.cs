// Stand-in for the file server explorer's batch plot framework: the commands every file type has.
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.BatchPlot
{
    public class DefaultExtHandler : IExtHandler
    {
        public object GetCommandHandler(string command, string filename, string fileClass)
        {
            return null;
        }

        // The stand-in explorer brings no default handlers of its own.
        public object GetDefaultCommandHandler(string command)
        {
            return null;
        }
    }
}
