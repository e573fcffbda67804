/*
 * Owns the ManagedRibbonControl for a native ribbon control bar and passes settings and size
 * queries between the two. The constructor creates the control with NaN width and height and reads
 * the screen's device capabilities once. It then applies the application's truncated and
 * transparent ribbon settings to the control and the shared ComponentManager. Finally it attaches
 * a RibbonEventHandler, which Cleanup detaches on Dispose. Size queries report the control's
 * actual size, or zero when there is no control, and size changes ask the native bar to lay out
 * again.
 */
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Settings;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.UI.Hosts.Objects;
using Autodesk.Windows;
using System;
using System.Windows;
using System.Windows.Interop;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	public class StandardHostRibbonControlBarProxy : IDisposable
	{
		private unsafe CStandardHostRibbonControlBar* m_pRibbonControlBar;

		private RibbonHwndSource mHwndSource;

		private ManagedRibbonControl mRibbonControl;

		private RibbonEventHandler mpHandler;

		private uint mnDockState;

		private int miLogPixelsX;

		private int miLogPixelsY;

		public unsafe StandardHostRibbonControlBarProxy(CStandardHostRibbonControlBar* ribbonControlBar)
		{
			m_pRibbonControlBar = ribbonControlBar;
			mnDockState = 59419u;
			ManagedRibbonControl ribbonControl = mRibbonControl = new ManagedRibbonControl();
			// In WPF, a NaN width and height mean no fixed size, so layout sizes the control.
			ribbonControl.Width = double.NaN;
			mRibbonControl.Height = double.NaN;
			InitializeLogPixels();
			bool truncatedRibbonEnabled;
			if (NativeHost.GetHostApplicationProxy() != null)
			{
				Application application = StandardHostApplicationProxy.Application;
				if (application != null)
				{
					truncatedRibbonEnabled = application.ServiceManager.ApplicationService.EnableTruncatedRibbon();
					// The value is reset to false before the setting is applied, the same pair of
					// steps used in EnableTruncatedRibbon.
					mRibbonControl.IsTruncated = false;
					mRibbonControl.IsTruncated = truncatedRibbonEnabled;
					Autodesk.Windows.ComponentManager.CanActivateRibbonPopupsOnClick = truncatedRibbonEnabled;
					bool transparentTruncatedRibbonEnabled = application.ServiceManager.ApplicationService.EnableTransparentTruncatedRibbon();
					Autodesk.Windows.ComponentManager.IsStandardButtonBorderVisible = true;
					// num is 1 when transparency is off, so borders end up visible exactly when
					// transparency is disabled. For example, transparency enabled gives num 0,
					// hidden borders and transparency on.
					byte num = (byte)((!transparentTruncatedRibbonEnabled) ? 1 : 0);
					Autodesk.Windows.ComponentManager.IsStandardButtonBorderVisible = ((num != 0) ? true : false);
					Autodesk.Windows.ComponentManager.IsTransparencyEnabled = transparentTruncatedRibbonEnabled;
				}
			}
			mpHandler = new RibbonEventHandler(this);
			mpHandler.AddEventHandler();
		}

		private void Cleanup()
		{
			RibbonEventHandler ribbonEventHandler = mpHandler;
			if (ribbonEventHandler != null)
			{
				// Detaches the handler attached in the constructor; a null handler is skipped.
				ribbonEventHandler.RemoveEventHandler();
			}
		}

		public int RibbonActualHeight()
		{
			ManagedRibbonControl managedRibbonControl = mRibbonControl;
			if (managedRibbonControl == null)
			{
				return 0;
			}
			// ActualHeight is truncated toward zero, so 120.7 becomes 120.
			return (int)mRibbonControl.ActualHeight;
		}

		/// <summary>
		/// The ribbon's height changed: the native control bar lays the frame out again.
		/// </summary>
		public unsafe void RibbonControl_SizeChanged()
		{
			NativeHost.RecalcRibbonLayout(m_pRibbonControlBar);
		}

		public int GetLogPixelsX()
		{
			return miLogPixelsX;
		}

		public int GetLogPixelsY()
		{
			return miLogPixelsY;
		}

		public void EnableTruncatedRibbon(bool bEnable)
		{
			mRibbonControl.IsTruncated = false;
			// Same reset-then-apply order as the constructor. Popups activate on click only while
			// the ribbon is truncated.
			mRibbonControl.IsTruncated = bEnable;
			Autodesk.Windows.ComponentManager.CanActivateRibbonPopupsOnClick = bEnable;
		}

		public void EnableTransparentTruncatedRibbon(bool bEnable)
		{
			Autodesk.Windows.ComponentManager.IsStandardButtonBorderVisible = true;
			// bEnable true gives num 0, which hides the standard button borders and turns
			// transparency on. bEnable false gives the reverse.
			byte num = (byte)((!bEnable) ? 1 : 0);
			Autodesk.Windows.ComponentManager.IsStandardButtonBorderVisible = ((num != 0) ? true : false);
			Autodesk.Windows.ComponentManager.IsTransparencyEnabled = bEnable;
		}

		public ThemeSetting GetCurrentTheme()
		{
			if (NativeHost.GetHostApplicationProxy() != null)
			{
				Application application = StandardHostApplicationProxy.Application;
				if (application != null && application.GeneralAppSettings != null)
				{
					// BLACK and LIGHT map directly. Any other theme, or a missing proxy,
					// application or settings, falls through to DARK.
					if (application.GeneralAppSettings.mTheme == UITheme.BLACK)
					{
						return ThemeSetting.BLACK;
					}
					if (application.GeneralAppSettings.mTheme == UITheme.LIGHT)
					{
						return ThemeSetting.LIGHT;
					}
				}
			}
			return ThemeSetting.DARK;
		}

		public void SetDockState(uint nDock)
		{
			ManagedRibbonControl managedRibbonControl = mRibbonControl;
			if (managedRibbonControl != null)
			{
				// The control is docked at the top. The HwndSource, when present, sizes itself to
				// its content's height.
				managedRibbonControl.Dock = Autodesk.Internal.Windows.RibbonDock.TOP;
			}
			RibbonHwndSource ribbonHwndSource = mHwndSource;
			if (ribbonHwndSource != null)
			{
				ribbonHwndSource.SizeToContent = System.Windows.SizeToContent.Height;
			}
		}

		public Size GetRibbonControlSize()
		{
			ManagedRibbonControl managedRibbonControl = mRibbonControl;
			if (managedRibbonControl != null)
			{
				Autodesk.Internal.Windows.RibbonAutoHideMode currentAutoHideMode = managedRibbonControl.CurrentAutoHideMode;
				return new Size(mRibbonControl.ActualWidth, mRibbonControl.ActualHeight);
			}
			return new Size(0.0, 0.0);
		}

		public RibbonControl GetRibbonControl()
		{
			return mRibbonControl;
		}

		private unsafe void InitializeLogPixels()
		{
			// 96 is the default for each axis. It is kept when no device context is returned or a
			// capability query returns 0.
			miLogPixelsX = 96;
			miLogPixelsY = 96;
			HDC__* hdc = NativeHost.GetDC(NativeHost.GetDesktopWindow());
			if (hdc != null)
			{
				int deviceCaps = NativeHost.GetDeviceCaps(hdc, 88);
				miLogPixelsX = deviceCaps;
				if (deviceCaps == 0)
				{
					miLogPixelsX = 96;
				}
				int deviceCaps2 = NativeHost.GetDeviceCaps(hdc, 90);
				miLogPixelsY = deviceCaps2;
				if (deviceCaps2 == 0)
				{
					miLogPixelsY = 96;
				}
				// The device context is released against the same desktop window it was taken
				// from.
				NativeHost.ReleaseDC(NativeHost.GetDesktopWindow(), hdc);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Cleanup();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
