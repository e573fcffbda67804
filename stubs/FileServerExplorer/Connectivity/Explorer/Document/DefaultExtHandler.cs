// Stand-in for the file server explorer's document framework: the commands every document type has.
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Document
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
