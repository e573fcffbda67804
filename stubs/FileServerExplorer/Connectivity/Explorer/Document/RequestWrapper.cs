// Stand-in for the file server explorer's document framework: calls into the request framework.
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public static class RequestWrapper
    {
        // The stand-in's vault publishes no DWF files.
        public static FileVersion GetAssociatedDWFFileVersionRequestWrapper(FileVersion fileVersion)
        {
            return null;
        }

        // Local paths are shown with the separator the user's system uses.
        public static string FormatUserReadablePath(string text, char separator)
        {
            return text.Replace('\\', separator).Replace('/', separator);
        }
    }
}
