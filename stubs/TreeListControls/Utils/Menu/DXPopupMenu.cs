// Stand-in for the tree-list/editor control suite: a popup menu, shown as a WinForms context menu.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the visible items; clicking one runs its handlers.</summary>
        public void Show(Control control, Point location)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible)
                    continue;
                if (item.BeginGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                DXMenuItem target = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image, delegate { target.OnClick(); });
                menuItem.Enabled = item.Enabled;
                menuItem.Checked = item is DXMenuCheckItem && ((DXMenuCheckItem)item).Checked;
                strip.Items.Add(menuItem);
            }
            strip.Show(control, location);
        }
    }
}
