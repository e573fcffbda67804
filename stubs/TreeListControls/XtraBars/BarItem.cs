// Stand-in for the tree-list/editor control suite: a command of the toolbars and popup menus.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private bool m_enabled = true;

        public BarItem() { Caption = Name = Hint = string.Empty; ImageIndex = -1; }

        public string Caption { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarManager Manager { get; internal set; }
        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; OnChanged(); }
        }

        /// <summary>Runs the item's command, as a click on it does.</summary>
        public virtual void PerformClick()
        {
            if (m_enabled && ItemClick != null)
                ItemClick(this, new ItemClickEventArgs());
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
