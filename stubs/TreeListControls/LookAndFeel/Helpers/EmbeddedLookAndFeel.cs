// Stand-in for the tree-list/editor control suite: the look a themed painter carries.
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel.Helpers
{
    public class EmbeddedLookAndFeel : UserLookAndFeel
    {
        public EmbeddedLookAndFeel() : base(null) { Painter = new LookAndFeelPainters(); }
        public LookAndFeelPainters Painter { get; private set; }
    }
}
