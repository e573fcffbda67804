using System;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Controls.Events
{
	/// <summary>
	/// The event arguments required when the truncation state of the ribbon changes.
	/// </summary>
	public class RibbonTruncatedChangedEventContext : RibbonEventContext
	{
		#region Private Methods

		private bool mIsCurrentTruncated;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="timing">The event timing.</param>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="newTruncatedState">The truncation state of the ribbon.</param>
		public RibbonTruncatedChangedEventContext(Object sender, EventTiming timing, bool newTruncatedState)
			: base(timing, sender)
		{
			// Holds the new truncation state, not the previous one.
			mIsCurrentTruncated = newTruncatedState;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if the ribbon is currently truncated.
		/// </summary>
		public bool IsCurrentTruncated
		{
			get { return this.mIsCurrentTruncated; }
			set { this.mIsCurrentTruncated = value; }
		}

		#endregion
	}
}
