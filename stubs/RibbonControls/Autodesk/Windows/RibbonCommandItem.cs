// Stand-in for the ribbon library: an item that runs a command and can be checked or shown active.
using System.Windows.Input;

namespace Autodesk.Windows
{
    public class RibbonCommandItem : RibbonItem
    {
        public bool IsCheckable { get { return Get<bool>("IsCheckable"); } set { Set("IsCheckable", value); } }
        public bool IsChecked { get { return Get<bool>("IsChecked"); } set { Set("IsChecked", value); } }
        public bool IsActive { get { return Get<bool>("IsActive"); } set { Set("IsActive", value); } }
        public object CommandParameter { get { return Get<object>("CommandParameter"); } set { Set("CommandParameter", value); } }
        public ICommand CommandHandler { get { return Get<ICommand>("CommandHandler"); } set { Set("CommandHandler", value); } }
    }
}
