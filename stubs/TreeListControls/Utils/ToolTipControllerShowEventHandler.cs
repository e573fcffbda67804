// Stand-in for the tree-list/editor control suite: handler of a tooltip controller event.
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
}
