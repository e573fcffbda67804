namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// A handler for application menu opening event.
    /// </summary>
    /// <param name="context">Event context.</param>
    public delegate void ApplicationMenuOpeningEventContextHandler(ApplicationMenuEventContext context);
}
