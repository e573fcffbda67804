// Stand-in for the host's project-list control: its creatable class.
namespace IPJPROJECTLISTLib
{
    public class IpjProjectListCtrlClass : IpjProjectListCtrl
    {
    }
}
