using System.ComponentModel;
using System.Linq;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Tab of the application ribbon; it may carry one panel of the user's own commands, and it is
    /// marked for update and reflow when a property changes.
    /// </summary>
    public class InvFlowRibbonTab : FlowRibbonTab, IInvFlowRibbonItemContainer
    {
        InvFlowRibbonItemContainer mContainer = new InvFlowRibbonItemContainer();
        bool mNeedsUpdateAndReflow = true;
        bool mHandlerAdded;

        public InvFlowRibbonItemContainer InvFlowItemContainer
        {
            get { return mContainer; }
        }

        public bool NeedsUpdateAndReflow
        {
            get { return mNeedsUpdateAndReflow; }
            set { mNeedsUpdateAndReflow = value; }
        }

        /// <summary>
        /// The panel holding the user's commands on this tab, or null when there is none.
        /// </summary>
        public InvFlowRibbonCustomPanel GetCustomizedUserPanel()
        {
            return Panels.OfType<InvFlowRibbonCustomPanel>().FirstOrDefault();
        }

        /// <summary>
        /// Adds an empty user panel at the end of the tab; its source id is the tab id with
        /// "_CustomPanel" appended.
        /// </summary>
        public InvFlowRibbonCustomPanel CreateCustomizedUserPanel()
        {
            InvFlowRibbonCustomPanel panel = new InvFlowRibbonCustomPanel();
            InvFlowRibbonPanelSource source = new InvFlowRibbonPanelSource();
            source.Id = Id + "_CustomPanel";
            panel.Source = source;
            Panels.Add(panel);
            return panel;
        }

        /// <summary>
        /// Added once; any later property change marks the tab for the next update.
        /// </summary>
        public void AddPropertyChangedHandler()
        {
            if (mHandlerAdded)
                return;
            mHandlerAdded = true;
            PropertyChanged += delegate(object sender, PropertyChangedEventArgs e) { mNeedsUpdateAndReflow = true; };
        }
    }
}
