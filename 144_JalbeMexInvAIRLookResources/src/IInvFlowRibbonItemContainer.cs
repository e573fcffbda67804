/*
 * Exposes the InvFlowRibbonItemContainer that an implementing object wraps.
 */
namespace JalbeMex.InvAIRLookResources
{
    public interface IInvFlowRibbonItemContainer
    {
        InvFlowRibbonItemContainer InvFlowItemContainer { get; }
    }
}
