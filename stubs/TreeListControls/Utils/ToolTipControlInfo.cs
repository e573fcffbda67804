// Stand-in for the tree-list/editor control suite: the tooltip for the object under the mouse.
namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; private set; }
        public string Text { get; set; }
    }
}
