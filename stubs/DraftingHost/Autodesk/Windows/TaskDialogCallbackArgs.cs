// Stand-in for the ribbon library's task dialog callback arguments.
namespace Autodesk.Windows
{
    public class TaskDialogCallbackArgs
    {
        internal TaskDialogCallbackArgs(TaskDialogNotification notification)
        {
            Notification = notification;
        }

        public TaskDialogNotification Notification { get; private set; }
    }
}
