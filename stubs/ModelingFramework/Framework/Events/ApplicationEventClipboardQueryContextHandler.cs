// Stand-in for the modelling framework: a listener of the application's clipboard query event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventClipboardQueryContextHandler(ApplicationEventClipboardQueryContext context);
}
