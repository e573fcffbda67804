/*
 * Typed collection for menu items; it adds nothing to its generic base.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlMenuItems : Controls<RibbonControlMenuItem>
    {
    }
}
