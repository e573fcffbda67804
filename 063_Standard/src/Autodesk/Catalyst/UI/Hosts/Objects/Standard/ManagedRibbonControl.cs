/*
 * A ribbon control that serves as its own host window. The constructor registers the control as
 * HostWindow. When a host application proxy and an application exist and the application service
 * enables auto-hide, the constructor also switches the control to the collapse-to-tab auto-hide
 * mode. Callers report moves, resizes and destruction through HostWindowMoved, HostWindowResized
 * and HostWindowDestroyed, and each of these raises the matching event with this control as
 * sender. ActiveTabWidth and ActiveTabHeight report the size of the panel popup taken from the
 * template.
 */
using Autodesk.Internal.Windows;
using System;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	public class ManagedRibbonControl : Autodesk.Windows.RibbonControl, IRibbonControlHostWindow
	{
		public virtual event EventHandler<RibbonHostWindowSizeEventArgs> HostSizeChanged;

		public virtual event EventHandler Moved;

		public virtual event EventHandler Destroy;

		public double ActiveTabWidth
		{
			get
			{
				// The popup is looked up by name on every read. If the popup is missing or closed,
				// the property returns 0.0, so both sizes are 0 whenever no tab panel popup is
				// open.
				System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.Popup)base.Template.FindName("mPanelBarPopup", this);
				if (popup != null && popup.IsOpen)
				{
					return ((System.Windows.FrameworkElement)popup.Child).ActualWidth;
				}
				return 0.0;
			}
		}

		public double ActiveTabHeight
		{
			get
			{
				System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.Popup)base.Template.FindName("mPanelBarPopup", this);
				if (popup != null && popup.IsOpen)
				{
					return ((System.Windows.FrameworkElement)popup.Child).ActualHeight;
				}
				return 0.0;
			}
		}

		public ManagedRibbonControl()
		{
			base.HostWindow = this;
			if (NativeHost.GetHostApplicationProxy() != null)
			{
				Autodesk.Catalyst.Components.Framework.Objects.Application application = StandardHostApplicationProxy.Application;
				if (null != application && application.ServiceManager.ApplicationService.EnableAutoHideRibbon())
				{
					base.AutoHideMode = Autodesk.Internal.Windows.RibbonAutoHideMode.SIMPLE_COLLAPSE_TO_TAB_SETTING;
				}
			}
		}

		protected virtual void raise_HostSizeChanged(object value0, RibbonHostWindowSizeEventArgs value1)
		{
			if (this.HostSizeChanged != null)
			{
				this.HostSizeChanged(value0, value1);
			}
		}

		protected virtual void raise_Moved(object value0, EventArgs value1)
		{
			if (this.Moved != null)
			{
				this.Moved(value0, value1);
			}
		}

		protected virtual void raise_Destroy(object value0, EventArgs value1)
		{
			if (this.Destroy != null)
			{
				this.Destroy(value0, value1);
			}
		}

		public void HostWindowMoved()
		{
			this.raise_Moved(this, new EventArgs());
		}

		public void HostWindowResized(System.Windows.Size size)
		{
			this.raise_HostSizeChanged(this, new RibbonHostWindowSizeEventArgs(size));
		}

		public void HostWindowDestroyed()
		{
			this.raise_Destroy(this, new EventArgs());
		}
	}
}
