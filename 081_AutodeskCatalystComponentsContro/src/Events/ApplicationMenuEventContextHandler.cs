using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;



namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// A handler for application menu event.
    /// </summary>
    /// <param name="context">Event context.</param>
    public delegate void ApplicationMenuEventContextHandler(ApplicationMenuEventContext context);
}
