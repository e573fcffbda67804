// Stand-in for the file server client's request framework: local file helpers.
using System;
using System.IO;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Common.Internal.Utils
{
    public class FileUtils
    {
        public FileUtils(RequestContext rContext)
        {
        }

        public bool HasExtension(string fileName, params string[] extensions)
        {
            string extension = Path.GetExtension(fileName);
            foreach (string candidate in extensions)
            {
                if (string.Equals(extension, candidate, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        public void SetLocalFileReadOnlyStatus(string fileName, bool readOnly)
        {
            FileInfo info = new FileInfo(fileName);
            info.IsReadOnly = readOnly;
        }
    }
}
