// Stand-in for the tree-list/editor control suite: the element painters of a look.
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel.Helpers
{
    public class LookAndFeelPainters
    {
        public LookAndFeelPainters() { Button = new ObjectPainter(); }
        public ObjectPainter Button { get; private set; }
    }
}
