// Stand-in for the modelling framework: a listener of the application's clipboard paste event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventClipboardPasteContextHandler(ApplicationEventClipboardPasteContext context);
}
