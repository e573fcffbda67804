// Stand-in for the modelling framework: a named file in the user's temporary folder.
using System.IO;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class TemporaryFile
    {
        private readonly string mPath;

        private TemporaryFile(string path)
        {
            mPath = path;
        }

        /// <summary>The file "name" in the temporary folder.</summary>
        public static TemporaryFile AcquireByName(string name)
        {
            return new TemporaryFile(Path.Combine(Path.GetTempPath(), name));
        }

        /// <summary>The file "prefix.tmp" in the temporary folder: the same file on every call.</summary>
        public static TemporaryFile AcquireByPrefix(string prefix)
        {
            return AcquireByName(prefix + ".tmp");
        }

        public static implicit operator string(TemporaryFile file)
        {
            return file.mPath;
        }
    }
}
