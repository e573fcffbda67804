// Stand-in for the ribbon library: a button with a drop-down list of items; a synchronized one shows its current item.
using System;

namespace Autodesk.Windows
{
    public class RibbonListButton : RibbonButton
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }
        public bool IsSynchronizedWithCurrentItem { get { return Get<bool>("IsSynchronizedWithCurrentItem"); } set { Set("IsSynchronizedWithCurrentItem", value); } }

        public RibbonItem Current
        {
            get { return Get<RibbonItem>("Current"); }
            set
            {
                RibbonPropertyChangingEventArgs changing = new RibbonPropertyChangingEventArgs(Current, value);
                OnCurrentChanging(changing);
                Set("Current", changing.NewValue);
            }
        }

        public event EventHandler<EventArgs> DropDownOpened;
        public event EventHandler<EventArgs> DropDownClosed;

        protected virtual void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
        }
    }
}
