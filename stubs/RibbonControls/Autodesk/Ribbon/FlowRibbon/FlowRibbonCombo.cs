// Stand-in for the ribbon library: a combo laid out by the flow ribbon; it initializes when loading ends.
using System;
using System.ComponentModel;
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonCombo : RibbonCombo, IFlowRibbonItem, ISupportInitialize
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }

        /// <summary>
        /// The width the flow layout gives the combo; negative keeps its own width.
        /// </summary>
        public int FlowWidth { get { return Get("FlowWidth", -1); } set { Set("FlowWidth", value); } }
        public bool ShowLabel { get { return Get<bool>("ShowLabel"); } set { Set("ShowLabel", value); } }
        public string Label { get { return Get<string>("Label"); } set { Set("Label", value); } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnInitialized(this, EventArgs.Empty);
        }

        protected virtual void OnInitialized(object sender, EventArgs e)
        {
        }
    }
}
