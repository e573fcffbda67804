// Stand-in for the modelling framework: a listener of the application's clipboard copy event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventClipboardCopyContextHandler(ApplicationEventClipboardCopyContext context);
}
