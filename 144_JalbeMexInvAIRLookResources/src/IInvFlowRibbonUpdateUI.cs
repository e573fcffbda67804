/*
 * Lets an item refresh itself, using the same parameter pair as UpdateUIUtil.DoUpdateUI.
 */
namespace JalbeMex.InvAIRLookResources
{
    public interface IInvFlowRibbonUpdateUI
    {
        bool DoUpdate(bool maintainHiddenItems, bool firstTime);
    }
}
