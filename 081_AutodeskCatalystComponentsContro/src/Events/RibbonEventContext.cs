#region Namespace Imports

using System;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Events
{
	/// <summary>
	/// The base ribbon event arguments object.
	/// </summary>
	public class RibbonEventContext
	{
		#region Fields

		/// <summary>
		/// Base event context. Timing and sender are fixed at construction. Note that this
		/// constructor takes timing before sender, while the derived contexts take sender first.
		/// </summary>
		private EventTiming mTiming;
		private Object mSender;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="timing">The event timing.</param>
		/// <param name="sender">The object that raised the event.</param>
		public RibbonEventContext(EventTiming timing, Object sender)
		{
			mTiming = timing;
			mSender = sender;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The object that raised the event.
		/// </summary>
		public Object Sender
		{
			get { return mSender; }
		}

		/// <summary>
		/// The event timing.
		/// </summary>
		public EventTiming Timing
		{
			get { return mTiming; }
		}

		#endregion
	}
}
