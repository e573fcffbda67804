/*
 * Carries two flags on ribbon objects: whether the API created them and whether they are forced
 * off.
 */
namespace JalbeMex.InvAIRLookResources
{
    public interface IInvFlowRibbonType
    {
        bool IsAPICreated { get; set; }
        bool ForcedOff { get; set; }
    }
}
