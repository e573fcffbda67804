// Stand-in for the ribbon library: a list button that only opens its menu.

namespace Autodesk.Windows
{
    public class RibbonMenuButton : RibbonListButton
    {
    }
}
