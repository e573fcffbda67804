// Stand-in for System.Windows.Automation.SelectionItemPattern (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class SelectionItemPattern
    {
        public static readonly AutomationPattern Pattern = AutomationPattern.LookupById(10010);
    }
}
