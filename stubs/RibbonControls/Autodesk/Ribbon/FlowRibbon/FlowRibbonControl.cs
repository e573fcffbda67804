// Stand-in for the ribbon library: the flow ribbon control. Every one made is registered by id; one is current. Its
// state is the visibility of its tabs and panels and its active tab, as XML. Reflow and measuring are left
// to WPF layout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonControl : RibbonControl
    {
        static readonly List<FlowRibbonControl> s_ribbons = new List<FlowRibbonControl>();
        static FlowRibbonControl s_currentRibbon;
        static RibbonAppearance s_appearance;

        public FlowRibbonControl()
        {
            s_ribbons.Add(this);
        }

        public string Id { get; set; }
        public string VisibleName { get; set; }
        public System.Windows.Controls.Orientation RibbonOrientation { get; set; }
        public bool ShowPanelTitleInHorizontalRibbon { get; set; }
        public bool ShowPanelTitleInVerticalRibbon { get; set; }

        public static IEnumerable<FlowRibbonControl> Ribbons()
        {
            return s_ribbons.ToArray();
        }

        public static FlowRibbonControl CurrentRibbon()
        {
            return s_currentRibbon;
        }

        public static void SetCurrentRibbon(FlowRibbonControl ribbon)
        {
            s_currentRibbon = ribbon;
            ComponentManager.Ribbon = ribbon;
        }

        public static FlowRibbonControl GetRibbonById(string id)
        {
            return s_ribbons.FirstOrDefault(ribbon => ribbon.Id == id);
        }

        public static void SetRibbonAppearance(RibbonAppearance appearance)
        {
            s_appearance = appearance;
        }

        /// <summary>
        /// Called when the ribbon's tabs are in place, before they are shown.
        /// </summary>
        public void InitFlow()
        {
            ReflowTabs(true);
            if (ActiveTab == null)
                ActiveTab = Tabs.FirstOrDefault(tab => tab.IsVisible && !tab.IsContextualTab);
        }

        public string SaveState()
        {
            XElement state = new XElement("RibbonState");
            foreach (RibbonTab tab in Tabs)
            {
                XElement tabState = new XElement("Tab", new XAttribute("Id", tab.Id ?? ""), new XAttribute("IsVisible", tab.IsVisible), new XAttribute("IsActive", tab.IsActive));
                foreach (RibbonPanel panel in tab.Panels.Where(panel => panel.Source != null))
                    tabState.Add(new XElement("Panel", new XAttribute("Id", panel.Source.Id ?? ""), new XAttribute("IsVisible", panel.IsVisible)));
                state.Add(tabState);
            }
            return state.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Applies a saved state to the tabs and panels that are still there.
        /// </summary>
        public void LoadState(string state)
        {
            foreach (XElement tabState in XElement.Parse(state).Elements("Tab"))
            {
                RibbonTab tab = FindTab((string)tabState.Attribute("Id"));
                if (tab == null)
                    continue;
                tab.IsVisible = (bool)tabState.Attribute("IsVisible");
                if ((bool)tabState.Attribute("IsActive"))
                    ActiveTab = tab;
                foreach (XElement panelState in tabState.Elements("Panel"))
                {
                    RibbonPanel panel = tab.FindPanel((string)panelState.Attribute("Id"));
                    if (panel != null)
                        panel.IsVisible = (bool)panelState.Attribute("IsVisible");
                }
            }
        }

        public void ReflowTabs()
        {
            ReflowTabs(true);
        }

        /// <summary>
        /// Lays out the panels of every tab again, or only those that need it.
        /// </summary>
        public void ReflowTabs(bool all)
        {
            foreach (RibbonPanel panel in Tabs.SelectMany(tab => tab.Panels))
            {
                FlowRibbonPanelSource source = panel.Source as FlowRibbonPanelSource;
                if (source != null && (all || source.NeedsReflow))
                    source.Reflow();
            }
            InvalidateMeasure();
        }

        public void ReflowPanel(RibbonPanel panel)
        {
            FlowRibbonPanelSource source = panel.Source as FlowRibbonPanelSource;
            if (source != null)
                source.Reflow();
            InvalidateMeasure();
        }

        public static void SetNeedToReflowAllRibbons()
        {
            foreach (FlowRibbonControl ribbon in s_ribbons)
                ribbon.InvalidateMeasure();
        }

        public void ResetHeight()
        {
            Height = double.NaN;
        }

        /// <summary>
        /// The width of the text in the ribbon's font.
        /// </summary>
        public double MeasureTextWidth(string text)
        {
            FormattedText formatted = new FormattedText(text ?? "", CultureInfo.CurrentUICulture, FlowDirection, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground);
            return formatted.Width;
        }

        /// <summary>
        /// The width a panel may take in a ribbon of the given width: what the other panels of the
        /// active tab leave, shared evenly.
        /// </summary>
        public double CalculateMaxAvailableWidthForPanel(double ribbonWidth, FlowRibbonPanelSource panelSource)
        {
            int panels = ActiveTab == null ? 1 : Math.Max(1, ActiveTab.Panels.Count(panel => panel.IsVisible));
            return ribbonWidth / panels;
        }

        public virtual bool AppearanceChanged(int appearance)
        {
            return true;
        }

        public virtual bool RecordCIP_RibbonAppearance(int ribbonAppearance)
        {
            return true;
        }

        public virtual void TogglePanelVisibility(string panelName, bool hidePanel)
        {
        }
    }
}
