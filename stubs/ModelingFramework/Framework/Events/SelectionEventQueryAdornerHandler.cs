// Stand-in for the modelling framework: a listener asked for an object's highlight or selection adorner.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectionEventQueryAdornerHandler(SelectionEventQueryAdornerContext context);
}
