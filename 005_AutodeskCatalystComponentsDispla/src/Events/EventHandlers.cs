/*
 * Delegate signatures for display events; most take a sender and an event-specific context, while
 * the pick-sort handler takes only a context and the frame-ready handler takes nothing.
 */
namespace Autodesk.Catalyst.Components.Display.Events
{
    public delegate void PickEventSortHandler(PickEventContext ctx);

    public delegate void RealisticFrameReadyEventHanlder();

    public delegate void RealisticRenderingEventHandler(object sender, RealisticRenderingEventContext context);

    public delegate void SceneEventHandler(object sender, SceneEventContext ctx);

    public delegate void TreeNodeEventHandler(object sender, TreeNodeEventContext ctx);

    public delegate void ViewEventHandler(object sender, ViewEventContext ctx);

    public delegate void ViewFidelityEventHandler(object sender, ViewFidelityEventContext ctx);
}
