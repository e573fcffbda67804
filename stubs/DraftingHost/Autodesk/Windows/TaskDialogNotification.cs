// Stand-in for the ribbon library's task dialog notifications.
namespace Autodesk.Windows
{
    public enum TaskDialogNotification
    {
        HyperlinkClicked
    }
}
