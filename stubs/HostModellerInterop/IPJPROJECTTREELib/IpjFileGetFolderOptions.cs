// Stand-in for the host's project-file library: which styles folder to ask for.
namespace IPJPROJECTTREELib
{
    public enum IpjFileGetFolderOptions
    {
        kActiveStylesFolder = 0,
        kResetToDefaultFolder = 1,
    }
}
