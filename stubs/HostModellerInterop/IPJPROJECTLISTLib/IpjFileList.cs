// Stand-in for the host's project-list control: the list of project files.
namespace IPJPROJECTLISTLib
{
    public class IpjFileList
    {
        private readonly string[] _files;

        internal IpjFileList(string[] files)
        {
            _files = files;
        }

        public int FileCount { get { return _files.Length; } }

        public IPJPROJECTTREELib.IpjFile GetFileAt(int Index)
        {
            return new IPJPROJECTTREELib.IpjFile(_files[Index]);
        }
    }
}
