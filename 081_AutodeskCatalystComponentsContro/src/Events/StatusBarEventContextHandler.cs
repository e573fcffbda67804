using Autodesk.Catalyst.Components.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// A handler for status bar event.
    /// </summary>
    /// <param name="context">Event context.</param>
    public delegate void StatusBarEventContextHandler(StatusBarEventContext context);
}
