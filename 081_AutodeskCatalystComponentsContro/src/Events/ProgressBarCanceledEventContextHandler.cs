using Autodesk.Catalyst.Components.Controls.Objects;


namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// A handler for progress bar cancled event.
    /// </summary>
    /// <param name="context">Event context.</param>
    public delegate void ProgressBarCanceledEventContextHandler(ProgressBarCanceledEventContext context);
}
