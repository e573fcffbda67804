// Stand-in for System.Windows.Automation.ValuePattern (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class ValuePattern
    {
        public static readonly AutomationPattern Pattern = AutomationPattern.LookupById(10002);
    }
}
