// Stand-in for the tree-list/editor control suite: the panel a PopupContainerEdit drops down.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        /// <summary>The editor that has this panel dropped down (or had it last).</summary>
        public PopupContainerEdit OwnerEdit { get; internal set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
