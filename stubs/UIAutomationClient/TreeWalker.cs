// Stand-in for System.Windows.Automation.TreeWalker (UI Automation, Windows only): the desktop root
// has no parent and no siblings.
namespace System.Windows.Automation
{
    public sealed class TreeWalker
    {
        public static readonly TreeWalker ControlViewWalker = new TreeWalker();

        private TreeWalker()
        {
        }

        public AutomationElement GetParent(AutomationElement element)
        {
            return null;
        }

        public AutomationElement GetPreviousSibling(AutomationElement element)
        {
            return null;
        }
    }
}
