// Stand-in for the tree-list/editor control suite: a toolbar / menu button, optionally a check button.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        private bool m_down;

        public BarButtonStyle ButtonStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }

        /// <summary>Pressing a check button in a group releases the others of that group.</summary>
        public bool Down
        {
            get { return m_down; }
            set
            {
                m_down = value;
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (BarItem item in Manager.Items)
                    {
                        BarButtonItem other = item as BarButtonItem;
                        if (other != null && other != this && other.GroupIndex == GroupIndex)
                            other.m_down = false;
                    }
                OnChanged();
            }
        }

        /// <summary>A check button toggles before its command runs (a grouped one only goes down unless AllowAllUp).</summary>
        public override void PerformClick()
        {
            if (Enabled && ButtonStyle == BarButtonStyle.Check)
                Down = !Down || (GroupIndex != 0 && !AllowAllUp);
            base.PerformClick();
        }
    }
}
