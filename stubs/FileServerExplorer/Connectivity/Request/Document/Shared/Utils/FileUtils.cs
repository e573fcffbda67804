// Stand-in for the file server client's request framework: vault file helpers.
using System.IO;
using System.Linq;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Shared.Utils
{
    public class FileUtils
    {
        public FileUtils(RequestContext rContext)
        {
        }

        public bool LocalFileMatchesLatestVaultFile(Connectivity.Services.Document.File file, string localFilePath)
        {
            return System.IO.File.ReadAllBytes(file.FileVersion.LocalPath).SequenceEqual(System.IO.File.ReadAllBytes(localFilePath));
        }

        public void DownloadFileVersion(FileVersion fileVersion, string checksum, string localPath, bool overwrite)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            System.IO.File.Copy(fileVersion.LocalPath, localPath, overwrite);
        }
    }
}
