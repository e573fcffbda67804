// Stand-in for the modeller's interfaces: the tray of icons on the right of the status bar, as the
// modeller's application reaches it.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IStatusBarIconTray
    {
        void EnableDocSelector(bool bEnableIt);
    }
}
