// Stand-in for the tree-list/editor control suite: a popup menu of bar items, shown as a context menu.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu(IContainer container)
        {
            if (container != null)
                container.Add(this);
            LinksPersistInfo = new LinksInfo();
        }

        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        internal ContextMenuStrip Strip { get; private set; }

        /// <summary>Shows the items at a screen point; choosing one runs its command.</summary>
        public void ShowPopup(Point screenPoint)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            if (Manager != null)
                strip.ImageList = Manager.Images as ImageList;
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                if (link.BeginGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(BarManager.CreateMenuItem(link.Item));
            }
            Strip = strip;
            if (Manager != null)
                Manager.OpenMenus.Add(this);
            strip.Closed += delegate { if (Manager != null) Manager.OpenMenus.Remove(this); };
            strip.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
