/*
 * Exposes a DocTabBar to UI Automation under the fixed string "DocTabBar", which is returned as
 * its class name, automation id and name alike, so clients see one value for all three.
 */
namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// This is used to automate the UI
    /// </summary>
    public class DocTabBarAutomationPeer : System.Windows.Automation.Peers.FrameworkElementAutomationPeer
    {
        public DocTabBarAutomationPeer(DocTabBar control)
            : base(control)
        {
        }

        protected override string GetClassNameCore()
        {
            return "DocTabBar";
        }

        protected override string GetAutomationIdCore()
        {
            return "DocTabBar";
        }

        protected override string GetNameCore()
        {
            return "DocTabBar";
        }

    }
}
