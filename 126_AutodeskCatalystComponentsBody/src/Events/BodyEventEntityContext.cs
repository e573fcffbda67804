/*
 * Wraps a body entity in an event context bound to the global application instance and the
 * caller's timing, so event handlers can read which entity the event concerns.
 */
namespace Autodesk.Catalyst.Components.Body.Events
{
	public	class BodyEventEntityContext : Autodesk.Catalyst.Components.Framework.Events.EventContext
	{
        Autodesk.Catalyst.Components.Body.Objects.Entity mEntity;
		public	Autodesk.Catalyst.Components.Body.Objects.Entity	Entity
		{
			get
			{
				return mEntity;
			}
		}

        /// <summary>
        /// The entity is stored exactly as passed, with no null check, so Entity returns null if
        /// null was given.
        /// </summary>
        public BodyEventEntityContext(Autodesk.Catalyst.Components.Body.Objects.Entity entity, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming timing)
            : base(Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance, timing)
        {
            mEntity = entity;
        }
	}
}
