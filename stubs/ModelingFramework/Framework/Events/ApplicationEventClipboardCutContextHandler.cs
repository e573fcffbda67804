// Stand-in for the modelling framework: a listener of the application's clipboard cut event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventClipboardCutContextHandler(ApplicationEventClipboardCutContext context);
}
