// Stand-in for the modelling framework: a listener of an event set whose context is T.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void BaseEventContextHandler<T>(T context);
}
