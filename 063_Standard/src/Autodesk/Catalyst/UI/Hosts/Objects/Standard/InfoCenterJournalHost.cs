/*
 * Connects the InfoCenter palette manager and toolbar to handlers. The constructor subscribes to
 * their events, and also to property and collection changes on the palette manager's
 * Configuration. Dispose removes the same subscriptions. Only the help-click handler does any
 * work: it passes the request to the application's online help service, and the other handlers
 * have empty bodies. Either source may be null, in which case its events are left alone.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard {
	using Autodesk.Internal.InfoCenter;
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;

	public class InfoCenterJournalHost : IDisposable {
		private InfoToolbar mpToolbar;
		private PaletteMgr mpPaletteMgr;

		/// <summary>
		/// Both arguments are stored even when null. Each one is null-checked here and again in
		/// UnregisterEvents, so the subscriptions removed later are the same ones added now.
		/// </summary>
		public InfoCenterJournalHost(InfoToolbar toolbar, PaletteMgr paletteMgr) {
			this.mpPaletteMgr = paletteMgr;
			this.mpToolbar = toolbar;

			if (this.mpPaletteMgr != null) {
				this.mpPaletteMgr.IcLaunch += new EventHandler<IcLaunchEventArgs>(OnIcLaunch);
				this.mpPaletteMgr.SettingsDialogLaunched += new EventHandler(OnSettingsDialogsLaunched);
				this.mpPaletteMgr.HelpClicked += new EventHandler<HelpEventArgs>(OnHelpClicked);
				this.mpPaletteMgr.ActivePaletteClosed += new EventHandler(OnPaletteClosed);
				this.mpPaletteMgr.ActivePalettePinToggled += new EventHandler(OnPalettePinStateToggled);

				this.mpPaletteMgr.Configuration.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
				this.mpPaletteMgr.Configuration.RSSFeedCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(OnRssCollectionChanged);
				this.mpPaletteMgr.Configuration.SearchLocationCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSearchCollectionChanged);

				this.mpPaletteMgr.SearchDropDownClicked += new EventHandler<SearchLocationClickedEventArgs>(OnSearchDropDownClicked);
			}
			if (this.mpToolbar != null) {
				this.mpToolbar.InfoToolbarButtonClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnToolbarButtonClicked);
			}
		}

		/// <summary>
		/// Removing with a freshly created delegate still works because every handler is static.
		/// Delegates to the same static method compare equal, so each -= undoes one += from the
		/// constructor.
		/// </summary>
		private void UnregisterEvents() {
			if (this.mpPaletteMgr != null) {
				this.mpPaletteMgr.IcLaunch -= new EventHandler<IcLaunchEventArgs>(OnIcLaunch);
				this.mpPaletteMgr.SettingsDialogLaunched -= new EventHandler(OnSettingsDialogsLaunched);
				this.mpPaletteMgr.HelpClicked -= new EventHandler<HelpEventArgs>(OnHelpClicked);
				this.mpPaletteMgr.ActivePaletteClosed -= new EventHandler(OnPaletteClosed);
				this.mpPaletteMgr.ActivePalettePinToggled -= new EventHandler(OnPalettePinStateToggled);

				this.mpPaletteMgr.Configuration.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
				this.mpPaletteMgr.Configuration.RSSFeedCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnRssCollectionChanged);
				this.mpPaletteMgr.Configuration.SearchLocationCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSearchCollectionChanged);

				this.mpPaletteMgr.SearchDropDownClicked -= new EventHandler<SearchLocationClickedEventArgs>(OnSearchDropDownClicked);
			}
			if (this.mpToolbar != null) {
				this.mpToolbar.InfoToolbarButtonClicked -= new EventHandler<InfoToolbarItemClickedEventArgs>(OnToolbarButtonClicked);
			}
		}

		public static void OnIcLaunch(object sender, IcLaunchEventArgs args) {
		}

		public static void OnToolbarButtonClicked(object sender, InfoToolbarItemClickedEventArgs args) {
		}

		public static void OnSettingsDialogsLaunched(object sender, EventArgs args) {
		}

		public static void OnPaletteClosed(object sender, EventArgs args) {
		}

		public static void OnPalettePinStateToggled(object sender, EventArgs args) {
		}

		/// <summary>
		/// Chooses the help target by kind. A CHM request passes args.Topic and any other request
		/// passes args.Uri. Nothing is shown when args or the singleton is null. The direct cast
		/// throws if Singletons.Application is some other type.
		/// </summary>
		public static void OnHelpClicked(object sender, HelpEventArgs args) {
			if (args != null) {
				Application singleton = (Application) Singletons.Application;
				if (singleton != null) {
					if (args.IsChmFile) {
						singleton.ServiceManager.OnlineHelpService.ShowHelp(args.Topic);
					} else {
						singleton.ServiceManager.OnlineHelpService.ShowHelp(args.Uri);
					}
				}
			}
		}

		public static void OnPropertyChanged(object sender, PropertyChangedEventArgs args) {
		}

		public static void OnRssCollectionChanged(object sender, NotifyCollectionChangedEventArgs args) {
		}

		public static void OnSearchCollectionChanged(object sender, NotifyCollectionChangedEventArgs args) {
		}

		public static void OnSearchDropDownClicked(object sender, SearchLocationClickedEventArgs args) {
		}

		/// <summary>
		/// Events are detached only on the disposing path. The class has no finalizer, so a call
		/// with false does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				this.UnregisterEvents();
			}
		}

		/// <summary>
		/// Runs the disposing path once and tells the runtime that no finalization is needed.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
