/*
 * Delegate types for body event handlers, one per context type.
 */
namespace Autodesk.Catalyst.Components.Body.Events
{
	public delegate void BodiesEventContextHandler(BodiesEventContext context);
	public delegate void BodyEventEntityHandler(BodyEventEntityContext context);
}
