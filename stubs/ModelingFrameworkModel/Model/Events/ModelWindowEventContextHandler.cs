// Stand-in for the model layer's events: a model-window listener.
namespace Autodesk.Catalyst.Components.Model.Events
{
    public delegate void ModelWindowEventContextHandler(ModelWindowEventContext context);
}
