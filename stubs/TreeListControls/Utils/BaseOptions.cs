// Stand-in for the tree-list/editor control suite: base of the option groups (changes take effect at once).
namespace DevExpress.Utils
{
    public class BaseOptions
    {
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
}
