// Stand-in for the info center toolbar.
namespace Autodesk.Windows.ToolBars
{
    public class InfoCenterToolBar
    {
        public WebServicesLoginButton WebServicesLoginButton { get; } = new WebServicesLoginButton();
    }
}
