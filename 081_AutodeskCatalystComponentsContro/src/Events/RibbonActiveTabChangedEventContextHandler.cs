using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// A handler for ribbon event.
    /// </summary>
    /// <param name="context">Event context.</param>
    public delegate void RibbonActiveTabChangedEventContextHandler(RibbonActiveTabChangedEventContext context);
}
