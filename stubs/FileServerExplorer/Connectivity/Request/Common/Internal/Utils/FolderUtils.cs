// Stand-in for the file server client's request framework: folder path helpers.
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Common.Internal.Utils
{
    public class FolderUtils
    {
        public FolderUtils(RequestContext rContext)
        {
        }

        public string FormatUserReadablePath(string text, char separator)
        {
            return text.Replace('/', separator).Replace('\\', separator);
        }
    }
}
