using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework;


namespace Autodesk.Catalyst.Components.Display.Events
{
	/// <summary>
	/// Events raised while handling picks, such as sorting the list of picked items.
	/// </summary>
	public class PickEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
	{
		#region Public Interfaces

		/// <summary>
		/// Constructor for PickEvents
		/// </summary>
		/// <param name="app"></param>
		public PickEvents(IApplication app) : base(app) { }

		/// <summary>
		/// Event caused upon the list of items picked requiring sorting.
		/// </summary>
		public event PickEventSortHandler OnPickListEventSort
		{
			// The base class tracks listener counts as handlers are added and removed, and this is
			// what can drive OnEnabled and OnDisabled.
			add { this.mOnPickListEventSort = (PickEventSortHandler)base.IncrementListeners(this.mOnPickListEventSort, value); }
			remove { this.mOnPickListEventSort = (PickEventSortHandler)base.DecrementListeners(this.mOnPickListEventSort, value); }
		}

		/// <summary>
		/// Fire off the list sort event to anyone interested.
		/// </summary>
		/// <param name="context"></param>
		public void FirePickListSort(PickEventContext context)
		{
			// If there are any listeners and we are enabled, fire off event with supplied context.
			if (null != this.mOnPickListEventSort && this.Enabled)
			{
				// Handlers run on the calling thread, in subscription order.
				this.mOnPickListEventSort(context);
			}
		}

		#endregion

		#region Events.

		/// <summary>
		/// Overriden Events method which activates when the event for this type is enabled.
		/// </summary>
		protected override void OnEnabled()
		{
		}

		/// <summary>
		/// Overriden Events method which activates when the event for this type is disabled.
		/// </summary>
		protected override void OnDisabled()
		{
		}

		#endregion

		#region Data Members

		// Event for sorting the picklist.
		private PickEventSortHandler mOnPickListEventSort;

		#endregion

		public override string UniqueIdentifier
		{
			// This string identifies the event set, so changing it breaks any lookup that uses it.
			get { return "Catalyst-Events-PickEvents"; }
		}
	}
}
