/*
 * Base ribbon combo that creates a placeholder label item with a fixed id when it is constructed.
 * CopyFrom also carries over the API-created marker, and after initialization each menu item is
 * run through InvFlowRibbonUtil.InitializeButton.
 */
using System;
using System.Windows;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonCombo : FlowRibbonCombo
    {
        public InvFlowRibbonCombo()
        {
            // Each combo creates one label item and exposes it through LabelItem;
            // InvFlowRibbonComboBox adds it to Items to show the label text while nothing is
            // selected.
            m_labelItem = new InvFlowRibbonComboBoxLabelItem();
            m_labelItem.Id = "ID_Label_dummy";
        }

        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            // The API-created flag is read from the source and set on this combo in addition to
            // what base.CopyFrom copies.
            InvControls.SetIsAPICreated(this, InvControls.GetIsAPICreated(source));
        }

        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);

            foreach (RibbonItem item in this.MenuItems)
            {
                //ids needed so the ribbon designer popup will show up ok
                //and large images must exist, even if defaulted
                InvFlowRibbonUtil.InitializeButton(item, false);
            }
        }

        public InvFlowRibbonComboBoxLabelItem LabelItem
        {
            get
            {
                return m_labelItem;
            }
        }
        private InvFlowRibbonComboBoxLabelItem m_labelItem;
    }
}
