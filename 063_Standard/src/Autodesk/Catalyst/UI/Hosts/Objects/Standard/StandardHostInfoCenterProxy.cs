/*
 * Sets up the standard host's InfoCenter under a native parent window. InitializeInfoCenter
 * creates either a help-only InfoCenter or the full one connected through a CommCtrConnector,
 * depending on an application service setting. It then hides a fixed set of toolbar items and
 * attaches an InfoCenterJournalHost to the resulting toolbar and palette manager.
 * GetInfoCenterHwnd exposes the toolbar host's window handle to native code.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard {
	using System;

	using Autodesk.Internal.InfoCenter;
	using Autodesk.Windows;

	public class StandardHostInfoCenterProxy : IDisposable {
		private unsafe HWND__* mhwndParent;
		private InfoCenterJournalHost mpJournal;
		private unsafe CStandardHostInfoCenter* mpInfoCenter;

		public unsafe StandardHostInfoCenterProxy(CStandardHostInfoCenter* pInfoCenter) {
			this.mpInfoCenter = pInfoCenter;
		}

		private void Cleanup() {
		}

		/// <summary>
		/// Call this before GetInfoCenterHwnd; until then it returns null. The connector is created
		/// in both branches, but only the full InfoCenter receives it.
		/// </summary>
		public unsafe void InitializeInfoCenter(HWND__* hParent) {
			this.mhwndParent = hParent;

			CommCtrConnector connector = new CommCtrConnector();

            if((Singletons.Application as Application).ServiceManager.ApplicationService.EnableHelpOnlyInfoCenter()){
                ComponentManager.CreateHelpOnlyInfoCenter(new IntPtr(hParent));
            }
            else {
                ComponentManager.CreateInfoCenter(new IntPtr(hParent), connector, true);
            }

			// The numbers are positions in the toolbar's item list, so they depend on the order in
			// which the InfoCenter creates its items. Items 0 and 1 are hidden but stay enabled.
			// Item 7 is set visible and then hidden, so it ends hidden.
			InfoToolbar infoCenterToolBar = ComponentManager.InfoCenterToolBar;
			
            // Turn off features that we don't want.
			infoCenterToolBar.Source.Items[4].IsVisible = false;
			infoCenterToolBar.Source.Items[4].IsEnabled = false;
			infoCenterToolBar.Source.Items[3].IsVisible = false;
			infoCenterToolBar.Source.Items[3].IsEnabled = false;
			infoCenterToolBar.Source.Items[2].IsVisible = false;
			infoCenterToolBar.Source.Items[2].IsEnabled = false;
			infoCenterToolBar.Source.Items[6].IsVisible = false;
			infoCenterToolBar.Source.Items[6].IsEnabled = false;
			infoCenterToolBar.Source.Items[12].IsEnabled = false;
			infoCenterToolBar.Source.Items[12].IsVisible = false;
            infoCenterToolBar.Source.Items[0].IsVisible = false;
            infoCenterToolBar.Source.Items[1].IsVisible = false;
			infoCenterToolBar.Source.Items[7].IsVisible = true;
			infoCenterToolBar.Source.Items[7].IsVisible = false;
			// The journal subscribes in its constructor to the toolbar and palette manager that
			// exist after the creation above.
			this.mpJournal = new InfoCenterJournalHost(ComponentManager.InfoCenterToolBar, ComponentManager.InfoCenterPaletteManager);
		}

		/// <summary>
		/// Converts the managed handle of the toolbar host into the native window pointer. It
		/// returns null while no host exists.
		/// </summary>
		public unsafe HWND__* GetInfoCenterHwnd() {
			if (ComponentManager.InfoCenterToolBarHost != null) {
				IntPtr handle = ComponentManager.InfoCenterToolBarHost.Handle;
				return (HWND__*) handle.ToPointer();
			}
			return null;
		}

		public void ShowBalloon() {
			if (ComponentManager.InfoCenterPaletteManager != null) {
			}
		}

		public void ToggleDYKBalloon() {
			if (ComponentManager.InfoCenterPaletteManager != null) {
			}
		}

		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				this.Cleanup();
			}
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
