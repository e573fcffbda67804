using System;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Gallery whose entries the host may fill each time it opens.
    /// </summary>
    public class InvFlowRibbonGallery : FlowRibbonGallery
    {
        public InvFlowRibbonGallery()
        {
            DropDownOpened += new EventHandler<EventArgs>(OnDropDownOpened);
        }

        void OnDropDownOpened(object sender, EventArgs e)
        {
            InvFlowRibbonUtil.MessageDispatcher.OnOpenRibbonGallery(this);
        }
    }
}
