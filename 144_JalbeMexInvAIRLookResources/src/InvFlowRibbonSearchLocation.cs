using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Where a found command sits, and how to show it to the user: bring it into view, highlight
    /// it, and end the showing.
    /// </summary>
    internal class InvFlowRibbonSearchLocation
    {
        public InvFlowRibbonSearchLocation()
        {
        }

        public InvFlowRibbonSearchLocation(InvFlowRibbonSearchLocation other)
        {
            RibItem = other.RibItem;
        }

        public RibbonItem RibItem { get; set; }

        public virtual void StartShow()
        {
        }

        public virtual void Highlight(bool bHighlight)
        {
        }

        public virtual void EndShow()
        {
        }

        public virtual bool IsValid()
        {
            return RibItem != null;
        }
    }
}
