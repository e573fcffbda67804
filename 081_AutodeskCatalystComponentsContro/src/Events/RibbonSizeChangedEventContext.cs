using System;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Core;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Controls.Events
{
	/// <summary>
	/// The event arguments required when the ribbon's size has changed.
	/// </summary>
	public class RibbonSizeChangedEventContext : RibbonEventContext
	{
		#region Private Methods

		private Size mOldRibbonSize;
		private Size mNewRibbonSize;
		private bool mHeightChanged;
		private bool mWidthChanged;
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="timing">The event timing.</param>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="widthChanged">Indicates if the width changed.</param>
		/// <param name="heightChanged">Indicates if the height changed.</param>
		/// <param name="newRibbonSize">The new size of the ribbon.</param>
		/// <param name="oldRibbonSize">The previous size of the ribbon.</param>
		public RibbonSizeChangedEventContext(
			Object sender, EventTiming timing, 
			bool widthChanged, bool heightChanged, 
			Size newRibbonSize, Size oldRibbonSize) : base (timing, sender)
		{
			// The change flags are passed in rather than derived from the two sizes, so they hold
			// whatever the caller reports. A change from 800x120 to 800x90 should come with
			// heightChanged true and widthChanged false.
			this.WidthChanged = widthChanged;
			this.HeightChanged = heightChanged;
			this.NewRibbonSize = newRibbonSize;
			this.OldRibbonSize = oldRibbonSize;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The previous ribbon size.
		/// </summary>
		public Size OldRibbonSize
		{
			// All four properties stay writable after construction, so a handler can alter what
			// later handlers see.
			get { return this.mOldRibbonSize; }
			set { this.mOldRibbonSize = value; }
		}
		/// <summary>
		/// The new ribbon size.
		/// </summary>
		public Size NewRibbonSize
		{
			get { return this.mNewRibbonSize; }
			set { this.mNewRibbonSize = value; }
		}
		/// <summary>
		/// Indicates if the ribbon height changed.
		/// </summary>
		public bool HeightChanged
		{
			get { return this.mHeightChanged; }
			set { this.mHeightChanged = value; }
		}
		/// <summary>
		/// Indicates if the ribbon width changed.
		/// </summary>
		public bool WidthChanged
		{
			get { return this.mWidthChanged; }
			set { this.mWidthChanged = value; }
		}

		#endregion
	}
}
