using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Menu entry of the help menu and of API-made menus; its icon comes from its image id.
    /// </summary>
    public class InvFlowRibbonMenuItem : RibbonMenuItem
    {
    }
}
