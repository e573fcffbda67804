// Stand-in for the tree-list/editor control suite: the paint style in force.
namespace DevExpress.LookAndFeel
{
    public enum ActiveLookAndFeelStyle { Flat, Style3D, Office2003, WindowsXP }
}
