// Stand-in for the host's project-list control: the host's projects are the *.ipj files in <install path>/Projects.
using System.IO;
using System.Linq;

namespace IPJPROJECTLISTLib
{
    public class IpjProjectListCtrl
    {
        public IpjFileList FileList
        {
            get
            {
                string folder = Path.Combine(new Inventor.ApprenticeServer().InstallPath, "Projects");
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.ipj").OrderBy(f => f).ToArray() : new string[0];
                return new IpjFileList(files);
            }
        }
    }
}
