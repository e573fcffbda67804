namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// The item container that backs a flow ribbon tab or panel. Nothing reads from it; it marks
    /// the objects that hold ribbon items.
    /// </summary>
    public class InvFlowRibbonItemContainer
    {
    }
}
