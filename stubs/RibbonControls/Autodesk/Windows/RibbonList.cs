// Stand-in for the ribbon library: an item holding a list of items with one current entry (combos, galleries).
using System;

namespace Autodesk.Windows
{
    public class RibbonList : RibbonItem
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();
        readonly RibbonItemCollection m_menuItems = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }

        /// <summary>
        /// Menu entries shown below the list.
        /// </summary>
        public RibbonItemCollection MenuItems { get { return m_menuItems; } }

        public object Current
        {
            get { return Get<object>("Current"); }
            set
            {
                object old = Current;
                RibbonPropertyChangingEventArgs changing = new RibbonPropertyChangingEventArgs(old, value);
                OnCurrentChanging(changing);
                if (Equals(old, changing.NewValue))
                    return;
                Set("Current", changing.NewValue);
                OnCurrentChanged(new RibbonPropertyChangedEventArgs(old, changing.NewValue));
            }
        }

        public event EventHandler<EventArgs> DropDownOpened;
        public event EventHandler<EventArgs> DropDownClosed;

        protected virtual void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
        }

        protected virtual void OnCurrentChanged(RibbonPropertyChangedEventArgs args)
        {
        }
    }
}
