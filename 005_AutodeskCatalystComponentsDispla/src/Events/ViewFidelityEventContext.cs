using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Display.Events
{

	/// <summary>
	/// Class defining the event context for View Fidelity changed.
	/// </summary>
	public class ViewFidelityEventContext : DisplayEventContext
	{
		/// <summary>
		/// The timing is applied through the base class rather than kept in a field of this class.
		/// </summary>
		public ViewFidelityEventContext(float viewFidelity, EventTiming time)
		{
			mViewFidelity = viewFidelity;
			AdvanceTiming(time);
		}

		public float ViewFidelity { get { return mViewFidelity; } }

		private float mViewFidelity;
	}
}
