using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// ensures to use all available width for multiple ribbons
    /// </summary>
    public class MultipleRibbonsPanel : Panel
    {
        /// <summary>
        /// standard measure method
        /// </summary>
        /// <param name="availableSize"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Combo widths are fixed before the children are measured, so the ribbons measure with
            // the adjusted MinWidth values during this same pass.
            AdjustComboMinWidthInActiveTab(availableSize.Width);

            Size maxSize = new Size();

            // measure all children
            foreach (FrameworkElement child in this.InternalChildren)
            {
                child.Measure(availableSize);

                Size desiredSize = child.DesiredSize;

                // The panel asks for the largest child in each dimension separately, since the
                // children are stacked on top of one another rather than placed side by side.
                maxSize.Width = System.Math.Max(desiredSize.Width, maxSize.Width);
                maxSize.Height = System.Math.Max(child.DesiredSize.Height, maxSize.Height);
            }

            return maxSize;
        }

        /// <summary>
        /// standard arrange method
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect rc = new Rect(finalSize);

            // Position all children - overlaping
            foreach(FrameworkElement child in this.InternalChildren)
            {
                // Every child gets the full final rectangle, so stacked ribbons fill the whole
                // width regardless of their own desired width.
                child.Arrange(rc);
            }

            return finalSize;
        }

        /// <summary>
        /// adjusts the minimum width of the comboboxes in the active tab
        /// </summary>
        /// <param name="dContainerWidth">available container width</param>
        private void AdjustComboMinWidthInActiveTab(double dContainerWidth)
        {
            FlowRibbonControl ribbon = FlowRibbonControl.CurrentRibbon();

            // The adjustment applies only to a vertical ribbon with an active tab; in every other
            // case the MinWidth values are left as they are.
            if (null == ribbon || ribbon.RibbonOrientation != Orientation.Vertical || (null == ribbon.ActiveTab))
            {
                return;
            }

            foreach (RibbonPanel panel in ribbon.ActiveTab.Panels)
            {
                // For each FlowRibbonPanelSource (not in the overflow panel)
                if (panel.Source is FlowRibbonPanelSource && !panel.IsFloating)
                {
                    var ribbonPanelSource = (FlowRibbonPanelSource)panel.Source;

                    double maxWidthForPanel = ribbon.CalculateMaxAvailableWidthForPanel(dContainerWidth, ribbonPanelSource);
    
                    // use at least 10 as minimum width
                    if (maxWidthForPanel < 10)
                    {
                        // A 10-unit floor prevents a zero or negative minimum width when the
                        // container is narrower than the panel's overhead; for example, a computed
                        // -5 becomes 10.
                        maxWidthForPanel = 10;
                    }

                    foreach (RibbonItem item in ribbonPanelSource.GetFlowItemEnumerator())
                    {
                        if (item is FlowRibbonCombo)
                        {
                            // if its larger than its standard width, leave it at standard width
                            if (maxWidthForPanel > item.Width)
                            {
                                maxWidthForPanel = item.Width;
                            }

                            item.MinWidth = maxWidthForPanel;
                        }
                    }
                }
            }
        }
    }
}
