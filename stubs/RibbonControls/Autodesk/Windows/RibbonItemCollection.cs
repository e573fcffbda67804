// Stand-in for the ribbon library: an ordered list of ribbon items.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonItemCollection : ObservableCollection<RibbonItem>
    {
        /// <summary>
        /// The position of an item given as any object; -1 for anything that is not in the list.
        /// </summary>
        public int IndexOf(object item)
        {
            RibbonItem ribbonItem = item as RibbonItem;
            return ribbonItem == null ? -1 : base.IndexOf(ribbonItem);
        }
    }
}
