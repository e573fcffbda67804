// Stand-in for the tree-list/editor control suite: a menu item with a check mark.
using System;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, checkedChanged)
        {
            Checked = check;
            Image = image;
        }

        public bool Checked { get; set; }

        /// <summary>A click toggles the check mark before the handlers run.</summary>
        public override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }
    }
}
