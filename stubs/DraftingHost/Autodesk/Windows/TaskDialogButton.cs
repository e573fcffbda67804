// Stand-in for a command button of the ribbon library's task dialog.
namespace Autodesk.Windows
{
    public class TaskDialogButton
    {
        public TaskDialogButton(int id, string text)
        {
            Id = id;
            Text = text;
        }

        public int Id { get; private set; }
        public string Text { get; private set; }
    }
}
