// Stand-in for the ribbon library's menu item: a command handler runs it with its parameter.
using System.Windows.Input;

namespace Autodesk.Windows
{
    public class ApplicationMenuItem : RibbonItem
    {
        public ICommand CommandHandler { get; set; }
        public object CommandParameter { get; set; }
    }
}
