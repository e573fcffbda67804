// Stand-in for System.Windows.Automation.TogglePattern (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class TogglePattern
    {
        public static readonly AutomationPattern Pattern = AutomationPattern.LookupById(10015);
    }
}
