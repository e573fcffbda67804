// Stand-in for the ribbon library: the base of the ribbon's command handlers.

namespace Autodesk.Windows
{
    public class RibbonCommandHandler
    {
    }
}
