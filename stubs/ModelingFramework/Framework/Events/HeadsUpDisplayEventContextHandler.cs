// Stand-in for the modelling framework: a heads-up-display listener.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void HeadsUpDisplayEventContextHandler(HeadsUpDisplayEventContext context);
}
