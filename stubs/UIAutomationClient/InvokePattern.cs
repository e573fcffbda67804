// Stand-in for System.Windows.Automation.InvokePattern (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class InvokePattern
    {
        public static readonly AutomationPattern Pattern = AutomationPattern.LookupById(10000);
    }
}
