/*
 * Ordered collection of page groups. Its internal constructor limits creation to code in this
 * assembly.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonPageGroups : OrderedControls<RibbonPageGroup>
    {
        internal RibbonPageGroups()
        {
        }
    }
}
