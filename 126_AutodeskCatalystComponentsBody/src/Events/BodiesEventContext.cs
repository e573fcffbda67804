/*
 * An event context that carries the Body an event concerns, along with the application, sender and
 * document from the base document context.
 */
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Body.Events
{
	public class BodiesEventContext : DocumentEventContext
	{
		private Objects.Body mBody;
		public Objects.Body Body { get { return mBody; } }

		/// <summary>
		/// Timing is always EventContextTiming.Immediate, and callers cannot choose another timing.
		/// The body is stored as given, without a null check.
		/// </summary>
		public BodiesEventContext( Application application
									, object sender
									, Document document
									, Objects.Body body)
			: base( application, sender, document, EventContextTiming.Immediate )
		{
			mBody = body;
		}
	}
}
