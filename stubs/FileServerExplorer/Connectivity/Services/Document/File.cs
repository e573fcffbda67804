// Stand-in for the file server client's document service: a vault file.
using Connectivity.Request.Document.Currency;

namespace Connectivity.Services.Document
{
    public class File
    {
        public enum Attributes
        {
            None
        }

        private static long s_lastId;

        public File(Folder folder)
        {
            ParentFolders = new[] { folder };
            Id = System.Threading.Interlocked.Increment(ref s_lastId);
        }

        // The stand-in's vault keeps one version of each file, so a file and its master share the id.
        public long Id { get; private set; }
        public long MasterId { get { return Id; } }

        public bool Cloaked { get; set; }
        public FileVersion FileVersion { get; set; }
        public Folder[] ParentFolders { get; private set; }
        public VirtualFolder Folder
        {
            get { return ParentFolders[0].VirtualFolder; }
        }
    }
}
