/*
 * A radio button group whose handler is advised on attach and unadvised on detach; its selection
 * is held by the support object, not by this class.
 */
#region Namespace Imports

using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// A collation object for a series of ribbon radio button controls.
	/// </summary>
	public class RibbonControlRadioButtonGroup : RibbonControlButtonGroup, IRibbonControlRadioButtonGroup
	{
		#region Constructors

		internal RibbonControlRadioButtonGroup(string uniqueIdentifier) : base(uniqueIdentifier)
		{
		}

		#endregion

		#region Properties

        private IRibbonControlRadioButtonGroupHandler mHandler = null;

		public IRibbonControlRadioButtonGroupHandler Handler
		{
			get 
			{
				return this.mHandler;
			}
			set
			{
				// The old handler is unadvised before the new one is advised. Assigning the same
				// handler again unadvises and then re-advises it, and assigning null only
				// detaches.
				if (this.mHandler != null)
				{
					this.mHandler.UnAdvise(this);
				}
				this.mHandler = value;
				if (this.mHandler != null)
				{
					this.mHandler.Advise(this);
				}
			}
		}

		public IRibbonControlButton SelectedItem
		{
			get 
			{
				// Returns null when no support of this kind is available, or when the selected
				// item is not a RibbonControlButton. Without that support, the setter silently
				// does nothing.
				ISupportForRibbonControlRadioButtonGroup support = this.Support as ISupportForRibbonControlRadioButtonGroup;
				if (support == null)
				{
					return null;
				}
				return (support.GetSelectedItem(this) as RibbonControlButton);
			}
			set
			{
				ISupportForRibbonControlRadioButtonGroup support = this.Support as ISupportForRibbonControlRadioButtonGroup;
				if (support == null)
				{
					return;
				}
				support.SetSelectedItem(this, value);
			}
		}

		#endregion
	}
}
