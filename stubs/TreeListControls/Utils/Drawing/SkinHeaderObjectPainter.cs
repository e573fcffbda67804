// Stand-in for the tree-list/editor control suite: the header painter of a themed look.
namespace DevExpress.Utils.Drawing
{
    public class SkinHeaderObjectPainter : HeaderObjectPainter
    {
        public SkinHeaderObjectPainter(object provider) { Provider = provider; }
        public object Provider { get; private set; }
    }
}
