// Stand-in for the ribbon library: a push button.

namespace Autodesk.Windows
{
    public class RibbonButton : RibbonCommandItem
    {
    }
}
