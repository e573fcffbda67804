// Stand-in for the file server client's document service: a vault folder.
using Connectivity.Request.Document.Currency;

namespace Connectivity.Services.Document
{
    public class Folder
    {
        public Folder(string vaultPath)
        {
            VirtualFolder = VirtualFolder.FromVirtualFolderPath(vaultPath);
        }

        public VirtualFolder VirtualFolder { get; private set; }
        public bool IsLibrary { get; set; }
    }
}
