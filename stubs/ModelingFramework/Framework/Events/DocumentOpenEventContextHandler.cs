// Stand-in for the modelling framework: a listener of the document-opened event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void DocumentOpenEventContextHandler(DocumentOpenEventContext context);
}
