// Stand-in for the file server explorer's document framework: a result line of a rename.
using System.IO;

namespace Connectivity.Explorer.Document
{
    public abstract class RenameResult
    {
        protected RenameResult(string oldFileName, string newFileName, bool success)
        {
            OldFileName = oldFileName;
            NewFileName = newFileName;
            Success = success;
        }

        public string OldFileName { get; private set; }
        public string NewFileName { get; private set; }
        public bool Success { get; private set; }
        public abstract string Message { get; }

        protected static string StripOffPath(string fileName)
        {
            return Path.GetFileName(fileName);
        }
    }
}
