// Stand-in for the host's project-file library: a project file. Its projects keep their styles in the host's
// design data folder.
using System.IO;

namespace IPJPROJECTTREELib
{
    public class IIpjFile
    {
        // Options: 4 = file-based styles folder, 2 = read-only.
        public void GetStylesFolder(IpjFileGetFolderOptions Option, out string Path, out int Options)
        {
            Path = new Inventor.ApprenticeServer().FileOptions.DesignDataPath;
            Options = 4;
            if (Directory.Exists(Path) && (new DirectoryInfo(Path).Attributes & FileAttributes.ReadOnly) != 0)
            {
                Options |= 2;
            }
        }
    }
}
