// Stand-in for the ribbon library's ribbon item.
namespace Autodesk.Windows
{
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public object ToolTip { get; set; }
    }
}
