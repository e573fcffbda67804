// Stand-in for the ribbon library: the host's service for help requests from the ribbon.

namespace Autodesk.Windows
{
    public interface IComponentHostService
    {
        void InvokeHelp(object sender);
    }
}
