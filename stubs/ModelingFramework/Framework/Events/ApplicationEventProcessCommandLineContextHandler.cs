// Stand-in for the modelling framework: a listener of the command-line event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventProcessCommandLineContextHandler(ApplicationEventProcessCommandLineContext context);
}
