// Stand-in for the info center sign-in button's animations.
namespace Autodesk.Windows.ToolBars
{
    public enum WebServicesAnimationType
    {
        UploadDownload
    }
}
