/*
 * Relays events from the ribbon control to the application's ribbon event group, and adds a Theme
 * submenu to the ribbon's context menu. AddEventHandler and RemoveEventHandler each get the ribbon
 * control from the control bar proxy and subscribe or unsubscribe the same six handlers, so they
 * should be called in pairs. Each relaying handler first checks that the host application proxy
 * exists and that the ribbon event group can be found in the application's EventManager. The
 * separator and the theme menu items are built once and reused: opening the menu attaches them and
 * their click handlers, and closing it detaches both. A theme click goes through ApplyTheme, which
 * themes the ribbon, stores the choice in the general settings, raises a theme-changed event when
 * the stored value changes, and re-themes the main frame's docking.
 */
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.UI.Controls.Utility;
using Autodesk.Catalyst.UI.Hosts.Services;
using Autodesk.Internal.Windows;
using Autodesk.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Size = System.Drawing.Size;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
    public class RibbonEventHandler
    {
        /// <summary>
        /// Source of every ribbon event handled here; height changes are also passed back to it so
        /// it can respond.
        /// </summary>
        private StandardHostRibbonControlBarProxy mpRibbonControlBar = null;
        private Popup mpPopupTab = null;
        //themes
        private MenuItem mpThemeGroupItem = null;
        /// <summary>
        /// These menu items and the separator are shared by every opening of the context menu, so
        /// they must be taken back out of the menu on close before the next opening can add them
        /// again.
        /// </summary>
        private MenuItem mpDarkThemeItem = null;
        private MenuItem mpLightThemeItem = null;
        private MenuItem mpBlackThemeItem = null;
        private Separator mpSeparator = null;

        /// <summary>
        /// Relays the events of the control bar's ribbon, and makes the theme submenu.
        /// </summary>
        public RibbonEventHandler(StandardHostRibbonControlBarProxy ribbonControlBar)
        {
            // Only builds the menu items; no event is subscribed until AddEventHandler is called.
            mpRibbonControlBar = ribbonControlBar;
            mpSeparator = new Separator();
            mpThemeGroupItem = new MenuItem { Header = "Theme" };
            mpDarkThemeItem = new MenuItem { Header = "Dark" };
            mpLightThemeItem = new MenuItem { Header = "Light" };
            mpBlackThemeItem = new MenuItem { Header = "Black" };
        }

        public void AddEventHandler()
        {
            // The cast assumes the control bar holds a ManagedRibbonControl; any other ribbon type
            // throws InvalidCastException here.
            ManagedRibbonControl xRibbonControl = (ManagedRibbonControl)mpRibbonControlBar.GetRibbonControl();
            xRibbonControl.SizeChanged += new SizeChangedEventHandler(this.RibbonControl_SizeChanged);
            // PropertyChanged is raised for any property; RibbonControl_TruncatedChanged filters
            // for the one it relays.
            xRibbonControl.PropertyChanged += new PropertyChangedEventHandler(this.RibbonControl_TruncatedChanged);
            xRibbonControl.PanelBarPopupSizeChanged += new EventHandler<RibbonWindowSizeEventArgs>(this.RibbonControl_PanelBarPopupSizeChanged);
            xRibbonControl.AutoHideModeChanged += new EventHandler(this.RibbonControl_AutoHideModeChanged);

            // The context menu pair keeps the Theme submenu present only while the menu is open.
            xRibbonControl.ContextMenuOpened += new EventHandler<RibbonContextMenuEventArgs>(this.RibbonControl_ContextMenuOpened);
            xRibbonControl.ContextMenuClosed += new EventHandler<RibbonContextMenuEventArgs>(this.RibbonControl_ContextMenuClosed);
        }

        public void RemoveEventHandler()
        {
            // Each removal builds a new delegate, which still matches the one added because
            // delegates compare equal on target and method.
            ManagedRibbonControl xRibbonControl = (ManagedRibbonControl)mpRibbonControlBar.GetRibbonControl();
            xRibbonControl.SizeChanged -= new SizeChangedEventHandler(this.RibbonControl_SizeChanged);
            xRibbonControl.PropertyChanged -= new PropertyChangedEventHandler(this.RibbonControl_TruncatedChanged);
            xRibbonControl.PanelBarPopupSizeChanged -= new EventHandler<RibbonWindowSizeEventArgs>(this.RibbonControl_PanelBarPopupSizeChanged);
            xRibbonControl.AutoHideModeChanged -= new EventHandler(this.RibbonControl_AutoHideModeChanged);

            xRibbonControl.ContextMenuOpened -= new EventHandler<RibbonContextMenuEventArgs>(this.RibbonControl_ContextMenuOpened);
            xRibbonControl.ContextMenuClosed -= new EventHandler<RibbonContextMenuEventArgs>(this.RibbonControl_ContextMenuClosed);
        }

        protected void RibbonControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Without a host application proxy nothing is relayed.
            if (null != HostGlobals.GetHostApplicationProxy()) 
            {
                Application xApplication = StandardHostApplicationProxy.Application;
                // The event group is found by string key; if it is not registered the lookup
                // result is null and the event is skipped.
                RibbonEvents xRibbonEvents = (RibbonEvents)xApplication.EventManager["Catalyst-Events-Ribbon"];
                if (null != xRibbonEvents)
                {
                    // WPF sizes are doubles and are truncated to integer System.Drawing sizes, so
                    // a width of 1280.7 is reported as 1280.
                    Size xNewSize = new Size();
                    xNewSize.Height = (int)e.NewSize.Height;
                    xNewSize.Width = (int)e.NewSize.Width;
                    Size xOldSize = new Size();
                    xOldSize.Height = (int)e.PreviousSize.Height;
                    xOldSize.Width = (int)e.PreviousSize.Width;

                    //sizechanged前
                    RibbonSizeChangedEventContext xEventContextB = new RibbonSizeChangedEventContext(
                                sender,
                                EventTiming.Before,
                                e.WidthChanged,
                                e.HeightChanged,
                                xNewSize,
                                xOldSize
                                );
                    // The Before event goes out ahead of the control bar's own adjustment and the
                    // After event follows it, so listeners can act on either side of that step.
                    xRibbonEvents.FireRibbonSizeChanged(xEventContextB);

                    // Width-only changes are not passed to the control bar.
                    if ((mpRibbonControlBar != null) && e.HeightChanged)
                    {
                        mpRibbonControlBar.RibbonControl_SizeChanged();
                    }

                    //sizechanged後
                    RibbonSizeChangedEventContext xEventContextA = new RibbonSizeChangedEventContext(
                            sender,
                            EventTiming.After,
                            e.WidthChanged,
                            e.HeightChanged,
                            xNewSize,
                            xOldSize
                            );
                    xRibbonEvents.FireRibbonSizeChanged(xEventContextA);
                }
            }
        }

        protected void RibbonControl_TruncatedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PopupPanelBarStaysOpen"))
            {
                if (null != HostGlobals.GetHostApplicationProxy()) 
                {
                    Application xApplication = StandardHostApplicationProxy.Application;
                    RibbonEvents xRibbonEvents = (RibbonEvents)xApplication.EventManager["Catalyst-Events-Ribbon"];
                    if (null != xRibbonEvents)
                    {
                        // The context carries the ribbon's current IsTruncated value read at this
                        // moment, not the value of the changed property.
                        RibbonTruncatedChangedEventContext xEventContext = new RibbonTruncatedChangedEventContext(
                                sender,
                                EventTiming.During,
                                mpRibbonControlBar.GetRibbonControl().IsTruncated
                                );
                        xRibbonEvents.FireRibbonTruncatedChanged(xEventContext);
                    }
                }
            }
        }

        protected void RibbonControl_PanelBarPopupSizeChanged(object sender, RibbonWindowSizeEventArgs e)
        {
            if (null != HostGlobals.GetHostApplicationProxy()) 
            {
                ManagedRibbonControl xRibbonControl = (ManagedRibbonControl)mpRibbonControlBar.GetRibbonControl();
                if (null != xRibbonControl)
                {
                    Application xApplication = StandardHostApplicationProxy.Application;
                    RibbonEvents xRibbonEvents = (RibbonEvents)xApplication.EventManager["Catalyst-Events-Ribbon"];
                    // The popup size is relayed, as an active-tab change, only while auto-hide is
                    // on; with auto-hide off the event is dropped.
                    if ((null != xRibbonEvents) && (xRibbonControl.AutoHideMode != RibbonAutoHideMode.None))
                    {
                        RibbonActiveTabChangedEventContext xEventContext = new RibbonActiveTabChangedEventContext(
                                sender,
                                EventTiming.During,
                                e.Size
                                );
                        xRibbonEvents.FireRibbonActiveTabChanged(xEventContext);
                    }
                }
            }
        }

        protected void RibbonControl_AutoHideModeChanged(object sender, EventArgs e)
        {
            StandardHostRibbonControlBarProxy xRibbonControlBar = mpRibbonControlBar;
            if (xRibbonControlBar != null)
            {
                ManagedRibbonControl xRibbonControl = (ManagedRibbonControl)xRibbonControlBar.GetRibbonControl();
                if (xRibbonControl != null)
                {
                    if (null != HostGlobals.GetHostApplicationProxy())
                    {
                        Application xApplication = StandardHostApplicationProxy.Application;
                        RibbonEvents xRibbonEvents = (RibbonEvents)xApplication.EventManager["Catalyst-Events-Ribbon"];
                        if (null != xRibbonEvents)
                        {
                            // The default Size is 0 by 0, so mode None and any mode other than All
                            // both report a zero size; only All reports the active tab's width and
                            // height.
                            System.Windows.Size xSize = new System.Windows.Size();
                            if (xRibbonControl.AutoHideMode == RibbonAutoHideMode.None)
                            {
                                xSize.Height = 0.0;
                                xSize.Width = 0.0;
                            }
                            else if (xRibbonControl.AutoHideMode == RibbonAutoHideMode.All)
                            {
                                xSize.Height = xRibbonControl.ActiveTabHeight;
                                xSize.Width = xRibbonControl.ActiveTabWidth;
                            }

                            RibbonActiveTabChangedEventContext xEventContext = new RibbonActiveTabChangedEventContext(
                                    sender,
                                    EventTiming.During,
                                    xSize
                                    );
                            xRibbonEvents.FireRibbonActiveTabChanged(xEventContext);
                        }
                    }
                }
            }
        }

        protected void RibbonControl_ContextMenuOpened(object sender, RibbonContextMenuEventArgs e)
        {
            // The separator and the Theme group go after any items the menu already holds.
            e.ContextMenu.Items.Add(mpSeparator);
            e.ContextMenu.Items.Add(mpThemeGroupItem);

            mpThemeGroupItem.Items.Add(mpDarkThemeItem);
            mpThemeGroupItem.Items.Add(mpLightThemeItem);
            mpThemeGroupItem.Items.Add(mpBlackThemeItem);

            HostGlobals.GetHostApplicationProxy();
            Application xApplication = StandardHostApplicationProxy.Application;
            if ((xApplication != null) && (xApplication.GeneralAppSettings != null))
            {
                // The three checks mirror the stored setting, so at most one item shows a check
                // mark.
                if (xApplication.GeneralAppSettings.mTheme == Catalyst.Components.Framework.Settings.UITheme.Light)
                {
                    mpLightThemeItem.IsChecked = true;
                }
                else
                {
                    mpLightThemeItem.IsChecked = false;
                }

                if (xApplication.GeneralAppSettings.mTheme == Catalyst.Components.Framework.Settings.UITheme.Dark)
                {
                    mpDarkThemeItem.IsChecked = true;
                }
                else
                {
                    mpDarkThemeItem.IsChecked = false;
                }

                if (xApplication.GeneralAppSettings.mTheme == Catalyst.Components.Framework.Settings.UITheme.Black)
                {
                    mpBlackThemeItem.IsChecked = true;
                }
                else
                {
                    mpBlackThemeItem.IsChecked = false;
                }
            }

            // The handlers are attached on every opening and removed on every closing, so one open
            // and close pair leaves no extra subscription behind.
            mpDarkThemeItem.Click += new RoutedEventHandler(DarkThemeItem_Click);
            mpLightThemeItem.Click += new RoutedEventHandler(LightThemeItem_Click);
            mpBlackThemeItem.Click += new RoutedEventHandler(BlackThemeItem_Click);
        }

        protected void RibbonControl_ContextMenuClosed(object sender, RibbonContextMenuEventArgs e)
        {
            //Remove event
            mpDarkThemeItem.Click -= new RoutedEventHandler(DarkThemeItem_Click);
            mpLightThemeItem.Click -= new RoutedEventHandler(LightThemeItem_Click);
            mpBlackThemeItem.Click -= new RoutedEventHandler(BlackThemeItem_Click);

            //Remove Items
            mpThemeGroupItem.Items.Remove(mpDarkThemeItem);
            mpThemeGroupItem.Items.Remove(mpLightThemeItem);
            mpThemeGroupItem.Items.Remove(mpBlackThemeItem);
            // Removal works on the menu passed to the close event; it expects that to be the same
            // menu that received the items on opening.
            e.ContextMenu.Items.Remove(mpSeparator);
            e.ContextMenu.Items.Remove(mpThemeGroupItem);
        }

        protected void DarkThemeItem_Click(object sender, RoutedEventArgs e)
        {
            // Dark and Light come from the built-in Themes values.
            ApplyTheme(Themes.Dark);
        }

        protected void LightThemeItem_Click(object sender, RoutedEventArgs e)
        {
            ApplyTheme(Themes.Light);
        }

        protected void BlackThemeItem_Click(object sender, RoutedEventArgs e)
        {
            // The black theme is looked up at click time; when the lookup returns null, the click
            // does nothing.
            Theme xTheme = Catalyst.UI.Controls.Utility.ThemeManager.Instance.GetBlackTheme();
            if (xTheme != null)
            {
                ApplyTheme(xTheme);
            }
        }

        /// <summary>
        /// Applies the theme to the ribbon, then saves it and raises an event only when the saved
        /// value changes, then re-themes the docking frame.
        /// </summary>
        protected unsafe void ApplyTheme(Theme theme)
        {
            // Assigning only on a difference avoids re-theming the ribbon when the same theme is
            // chosen again.
            if (ComponentManager.CurrentTheme != theme)
            {
                // Theme the ribbon controls
                ComponentManager.CurrentTheme = theme;
            }

            if (null != HostGlobals.GetHostApplicationProxy()) 
            {
                Application xApplication = StandardHostApplicationProxy.Application;
                if ((xApplication != null) && (xApplication.GeneralAppSettings != null))
                {
                    //store config
                    Catalyst.Components.Framework.Settings.UITheme xUITheme;
                    // Any theme that is neither Themes.Light nor Themes.Dark is stored as Black.
                    if (theme == Themes.Light)
                    {
                        xUITheme = Catalyst.Components.Framework.Settings.UITheme.Light;
                    }
                    else if (theme == Themes.Dark)
                    {
                        xUITheme = Catalyst.Components.Framework.Settings.UITheme.Dark;
                    }
                    else
                    {
                        xUITheme = Catalyst.Components.Framework.Settings.UITheme.Black;
                    }

                    // Choosing the theme that is already saved does not raise the theme-changed
                    // event.
                    if (xApplication.GeneralAppSettings.mTheme != xUITheme)
                    {
                        xApplication.GeneralAppSettings.mTheme = xUITheme;

                        //theme changed event
                        if (xApplication.ApplicationEvents != null)
                        {
                            Catalyst.Components.Framework.Events.ApplicationEventThemeChangedContext xEventContext =
                                new Catalyst.Components.Framework.Events.ApplicationEventThemeChangedContext(xApplication, xUITheme);
                            xApplication.ApplicationEvents.FireThemeChanged(xEventContext);
                        }
                    }
                }

                //boot docking
                StandardHostMainFrameProxy xMainFrame = HostGlobals.GetHostMainFrameProxy();
                if ((xMainFrame != null) && (xMainFrame.GetMainFrame() != null))
                {
                    HostGlobals.ApplyDockingTheme(xMainFrame.GetMainFrame());
                }
            }
        }
    }
}
