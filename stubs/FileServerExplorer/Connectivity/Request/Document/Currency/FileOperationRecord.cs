// Stand-in for the file server client's request framework: a file of an update-view operation.
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency
{
    public class FileOperationRecord
    {
        public FileOperationRecord(FileVersion fileVersion)
        {
            FileVersion = fileVersion;
            LocalPath = fileVersion.LocalPath;
        }

        public FileVersion FileVersion { get; private set; }
        public string LocalPath { get; set; }
    }
}
