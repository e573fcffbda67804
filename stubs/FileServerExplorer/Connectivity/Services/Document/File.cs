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

        public File(Folder folder)
        {
            ParentFolders = new[] { folder };
        }

        public bool Cloaked { get; set; }
        public FileVersion FileVersion { get; set; }
        public Folder[] ParentFolders { get; private set; }
        public VirtualFolder Folder
        {
            get { return ParentFolders[0].VirtualFolder; }
        }
    }
}
