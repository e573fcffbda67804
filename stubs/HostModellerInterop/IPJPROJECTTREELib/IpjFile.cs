// Stand-in for the host's project-file library: a project file by path; its name is the file name.
namespace IPJPROJECTTREELib
{
    public class IpjFile : IIpjFile
    {
        public IpjFile(string pathName)
        {
            PathName = pathName;
            FileName = System.IO.Path.GetFileNameWithoutExtension(pathName);
        }

        public string PathName { get; private set; }
        public string FileName { get; set; }
    }
}
