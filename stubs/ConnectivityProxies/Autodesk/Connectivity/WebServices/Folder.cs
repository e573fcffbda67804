// Stand-in for the data server SDK's folder record (as the document service sends it).
namespace Autodesk.Connectivity.WebServices
{
    public class Folder
    {
        public long Id;
        public long ParId;
        public string Name;
        /// <summary>The folder's path in the vault, from the root "$" (e.g. "$/Designs/Parts").</summary>
        public string FullName;
        /// <summary>How many child folders it has.</summary>
        public int NumClds;
    }
}
