// Stand-in for System.Windows.Automation.ExpandCollapsePattern (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class ExpandCollapsePattern
    {
        public static readonly AutomationPattern Pattern = AutomationPattern.LookupById(10005);
    }
}
