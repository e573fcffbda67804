// Stand-in for the ribbon library's task dialog callback: true closes the dialog.
namespace Autodesk.Windows
{
    public delegate bool TaskDialogCallback(ActiveTaskDialog taskDialog, TaskDialogCallbackArgs args, object callbackData);
}
