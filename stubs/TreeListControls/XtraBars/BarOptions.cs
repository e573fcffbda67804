// Stand-in for the tree-list/editor control suite: toolbar options.
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        /// <summary>The toolbar takes its whole row, its last editor stretching.</summary>
        public bool UseWholeRow { get; set; }
    }
}
