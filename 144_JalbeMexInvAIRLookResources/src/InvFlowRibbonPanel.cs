namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Panel that owns an InvFlowRibbonItemContainer, created with the panel and never replaced.
    /// </summary>
    public class InvFlowRibbonPanel : Autodesk.Ribbon.FlowRibbon.FlowRibbonPanel, IInvFlowRibbonItemContainer
    {
        InvFlowRibbonItemContainer mContainer;

        public InvFlowRibbonPanel()
        {
            mContainer = new InvFlowRibbonItemContainer();
        }


        public InvFlowRibbonItemContainer InvFlowItemContainer
        {
            get { return mContainer; }
        }

        /// <summary>
        /// Whether any item of the panel is available, as the last UI update found.
        /// </summary>
        public bool PanelHasVisibleItems { get; set; } = true;
    }
}
