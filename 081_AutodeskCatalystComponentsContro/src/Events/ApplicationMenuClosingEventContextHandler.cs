namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// A handler for application menu closing event.
    /// </summary>
    /// <param name="context">Event context.</param>
    public delegate void ApplicationMenuClosingEventContextHandler(ApplicationMenuEventContext context);
}
