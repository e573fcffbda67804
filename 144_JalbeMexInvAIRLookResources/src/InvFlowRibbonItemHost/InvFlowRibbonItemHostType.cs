/*
 * Explicit values put None at -1, below Panel at 0 and AppMenu at 1.
 */
namespace JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost
{
    public enum InvFlowRibbonItemHostType
    {
        None = -1,
        Panel = 0,
        AppMenu = 1
    }
}
