// Stand-in for the tree-list/editor control suite: paint styles a control can ask for.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Style3D, Office2003 }
}
