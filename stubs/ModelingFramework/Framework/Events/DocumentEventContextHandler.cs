// Stand-in for the modelling framework: a listener of a document event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void DocumentEventContextHandler(DocumentEventContext context);
}
