// Stand-in for the data server SDK's file record (one version of a file, as the document service
// sends it).
namespace Autodesk.Connectivity.WebServices
{
    public class File
    {
        public long Id;
        /// <summary>The same for every version of the file.</summary>
        public long MasterId;
        public long FolderId;
        public string Name;
        public int VerNum;
        /// <summary>The comment the version was checked in (or added) with.</summary>
        public string Comm;
        public bool CheckedOut;
        public long CkOutUserId;
        public bool Hidden;
        /// <summary>When the version was checked in (or added).</summary>
        public System.DateTime CkInDate;
        public long FileSize;
    }
}
