// Stand-in for the ribbon library: a button that keeps its checked state.

namespace Autodesk.Windows
{
    public class RibbonToggleButton : RibbonButton
    {
    }
}
