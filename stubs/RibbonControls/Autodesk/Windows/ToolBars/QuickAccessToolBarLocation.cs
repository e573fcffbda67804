// Stand-in for the ribbon library: where the quick access toolbar is shown; Top and AboveRibbon name Above, Bottom names
// Below.

namespace Autodesk.Windows.ToolBars
{
    public enum QuickAccessToolBarLocation
    {
        Above,
        Below,
        Top = Above,
        AboveRibbon = Above,
        Bottom = Below
    }
}
