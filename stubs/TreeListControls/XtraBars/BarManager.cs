// Stand-in for the tree-list/editor control suite: puts the toolbars on a form as WinForms tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
            Bars = new List<Bar>();
            DockControls = new List<BarDockControl>();
            Items = new List<BarItem>();
            RepositoryItems = new RepositoryItemCollection();
            OpenMenus = new List<PopupMenu>();
        }

        public List<Bar> Bars { get; private set; }
        public List<BarDockControl> DockControls { get; private set; }
        public List<BarItem> Items { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public Control Form { get; set; }
        public object Images { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        internal List<PopupMenu> OpenMenus { get; private set; }

        /// <summary>The toolbar editor being edited, if any.</summary>
        public BarEditItemLink ActiveEditItemLink { get; internal set; }

        public void BeginInit() { }

        /// <summary>Builds a tool strip per top-docked toolbar, in row order, onto the top dock control.</summary>
        public void EndInit()
        {
            foreach (BarItem item in Items)
                item.Manager = this;
            Control top = DockControls.Count > 0 ? (Control)DockControls[0] : Form;
            if (top == null)
                return;
            if (top != Form)
                top.Dock = DockStyle.Top;
            List<Bar> bars = Bars.FindAll(b => b.DockStyle == BarDockStyle.Top);
            bars.Sort((a, b) => b.DockRow.CompareTo(a.DockRow));
            foreach (Bar bar in bars)
            {
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, ImageList = Images as ImageList };
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    if (link.BeginGroup && strip.Items.Count > 0)
                        strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(CreateToolItem(link.Item, bar.OptionsBar.UseWholeRow));
                }
                top.Controls.Add(strip);
            }
        }

        public void CloseMenus()
        {
            foreach (PopupMenu menu in OpenMenus.ToArray())
                menu.Strip.Close();
        }

        private ToolStripItem CreateToolItem(BarItem item, bool fill)
        {
            BarEditItem edit = item as BarEditItem;
            if (edit == null)
            {
                ToolStripItem button = item is BarSubItem ? (ToolStripItem)CreateMenuItem(item) : new ToolStripButton();
                Bind(button, item);
                button.Click += delegate { if (!(item is BarSubItem)) item.PerformClick(); };
                return button;
            }
            ToolStripControlHost host;
            if (edit.Edit is RepositoryItemComboBox)
            {
                ToolStripComboBox combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (object entry in ((RepositoryItemComboBox)edit.Edit).Items)
                    combo.Items.Add(entry);
                combo.SelectedIndexChanged += delegate
                {
                    object selected = combo.SelectedItem;
                    edit.EditValue = selected is DevExpress.XtraEditors.Controls.ImageComboBoxItem
                        ? ((DevExpress.XtraEditors.Controls.ImageComboBoxItem)selected).Value : selected;
                };
                host = combo;
            }
            else
            {
                ToolStripTextBox text = new ToolStripTextBox();
                text.TextChanged += delegate { edit.EditValue = text.Text; };
                text.Enter += delegate { ActiveEditItemLink = new BarEditItemLink(edit, text); };
                text.Leave += delegate { ActiveEditItemLink = null; edit.OnHiddenEditor(); };
                host = text;
            }
            host.Width = edit.Width > 0 ? edit.Width : 100;
            host.AutoSize = !(fill && edit is BarEditItem && edit.AutoFillWidth);
            EventHandler sync = delegate
            {
                host.Enabled = edit.Enabled;
                if (host is ToolStripTextBox && !host.Focused)
                    host.Text = Convert.ToString(edit.EditValue);
            };
            edit.Changed += sync;
            sync(null, EventArgs.Empty);
            return host;
        }

        internal static ToolStripMenuItem CreateMenuItem(BarItem item)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            Bind(menuItem, item);
            BarSubItem sub = item as BarSubItem;
            if (sub != null)
                foreach (LinkPersistInfo link in sub.LinksPersistInfo)
                    menuItem.DropDownItems.Add(CreateMenuItem(link.Item));
            else
                menuItem.Click += delegate { item.PerformClick(); };
            return menuItem;
        }

        /// <summary>Keeps the WinForms item's text, image, state and hint in step with the bar item.</summary>
        private static void Bind(ToolStripItem target, BarItem item)
        {
            EventHandler sync = delegate
            {
                target.Text = item.Caption;
                target.ImageIndex = item.ImageIndex;
                target.Enabled = item.Enabled;
                target.ToolTipText = item.Hint.Length > 0 ? item.Hint : item.Caption;
                target.DisplayStyle = item.ImageIndex >= 0 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
                BarButtonItem button = item as BarButtonItem;
                if (button != null && target is ToolStripButton)
                    ((ToolStripButton)target).Checked = button.Down;
                if (button != null && target is ToolStripMenuItem)
                    ((ToolStripMenuItem)target).Checked = button.Down;
            };
            item.Changed += sync;
            sync(null, EventArgs.Empty);
        }
    }
}
