using System.Windows.Automation;

namespace Cube.Utilities
{
    /// <summary>
    /// UI Automation tree helpers
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Index of the element among its parent's children in the control view; -1 when it
        /// has no parent.
        /// </summary>
        public static int GetChildIndex(AutomationElement elem)
        {
            TreeWalker tw = TreeWalker.ControlViewWalker;
            if (elem == null || tw.GetParent(elem) == null) return -1;
            int index = 0;
            AutomationElement sibling = tw.GetPreviousSibling(elem);
            while (sibling != null) {
                index++;
                sibling = tw.GetPreviousSibling(sibling);
            }
            return index;
        }
    }
}
