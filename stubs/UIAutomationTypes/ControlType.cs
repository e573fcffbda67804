// Stand-in for System.Windows.Automation.ControlType (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class ControlType : AutomationIdentifier
    {
        public static readonly ControlType Button = new ControlType(50000, "ControlType.Button", "button");
        public static readonly ControlType Pane = new ControlType(50033, "ControlType.Pane", "pane");

        private ControlType(int id, string programmaticName, string localizedControlType) : base(id, programmaticName)
        {
            LocalizedControlType = localizedControlType;
        }

        public string LocalizedControlType { get; private set; }

        // No pattern is required of these control types here.
        public AutomationPattern[][] GetRequiredPatternSets()
        {
            return new AutomationPattern[0][];
        }
    }
}
