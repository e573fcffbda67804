// Stand-in for the tree-list/editor control suite: arguments of a tree-list event.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawColumnHeaderEventArgs : CustomDrawEventArgs
    {
        public CustomDrawColumnHeaderEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListColumn column, bool pressed)
            : base(cache, bounds, appearance)
        {
            Column = column; Pressed = pressed;
            Caption = column == null ? string.Empty : column.GetCaption();
            // the themed header painter under the WindowsXP look
            Painter = column != null && column.TreeList.LookAndFeel.ActiveStyle == DevExpress.LookAndFeel.ActiveLookAndFeelStyle.WindowsXP
                ? new DevExpress.Utils.Drawing.SkinHeaderObjectPainter(new DevExpress.LookAndFeel.Helpers.EmbeddedLookAndFeel())
                : new DevExpress.Utils.Drawing.HeaderObjectPainter();
            ObjectArgs = new DevExpress.Utils.Drawing.HeaderObjectInfoArgs(cache, bounds, appearance);
        }
        public TreeListColumn Column { get; private set; }
        public string Caption { get; private set; }
        public bool Pressed { get; private set; }
        public DevExpress.Utils.Drawing.ObjectPainter Painter { get; private set; }
        public DevExpress.Utils.Drawing.ObjectInfoArgs ObjectArgs { get; private set; }
    }
}
