// Stand-in for the host modeller's interop: the interface an add-in's server class implements.
namespace Inventor
{
    public interface ApplicationAddInServer
    {
        void Activate(ApplicationAddInSite AddInSiteObject, bool FirstTime);
        void Deactivate();
        void ExecuteCommand(int CommandID);
        object Automation { get; }
    }
}
