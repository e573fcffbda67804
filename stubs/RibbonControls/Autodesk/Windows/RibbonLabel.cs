// Stand-in for the ribbon library: an item that shows text only.
namespace Autodesk.Windows
{
    public class RibbonLabel : RibbonItem
    {
    }
}
