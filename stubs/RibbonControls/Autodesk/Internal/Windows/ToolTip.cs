// Stand-in for the ribbon library: the ribbon's tooltip window: its content comes from a source such as an item's
// tooltip resolver.

namespace Autodesk.Internal.Windows
{
    public class ToolTip : System.Windows.Controls.ToolTip
    {
        public object ContentSource
        {
            get { return Content; }
            set { Content = value; }
        }

        public bool IsHelpEnabled { get; set; }
    }
}
