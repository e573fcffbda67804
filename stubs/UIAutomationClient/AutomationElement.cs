// Stand-in for System.Windows.Automation.AutomationElement (UI Automation, Windows only): only the
// desktop root exists, and it has no children.
namespace System.Windows.Automation
{
    public sealed class AutomationElement
    {
        private static readonly AutomationElement _root = new AutomationElement(
            new AutomationElementInformation { Name = "Desktop", ClassName = "#32769", ControlType = ControlType.Pane,
                LocalizedControlType = ControlType.Pane.LocalizedControlType, FrameworkId = "Win32", AutomationId = "",
                HelpText = "", AcceleratorKey = "", AccessKey = "", ItemStatus = "", ItemType = "" });

        private readonly AutomationElementInformation _current;

        private AutomationElement(AutomationElementInformation current)
        {
            _current = current;
        }

        public static AutomationElement RootElement
        {
            get { return _root; }
        }

        public AutomationElementInformation Current
        {
            get { return _current; }
        }

        public AutomationPattern[] GetSupportedPatterns()
        {
            return new AutomationPattern[0];
        }

        public static bool operator ==(AutomationElement left, AutomationElement right)
        {
            return ReferenceEquals(left, right);
        }

        public static bool operator !=(AutomationElement left, AutomationElement right)
        {
            return !ReferenceEquals(left, right);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public struct AutomationElementInformation
        {
            public string Name { get; internal set; }
            public string ClassName { get; internal set; }
            public string AutomationId { get; internal set; }
            public string HelpText { get; internal set; }
            public string LocalizedControlType { get; internal set; }
            public ControlType ControlType { get; internal set; }
            public Rect BoundingRectangle { get; internal set; }
            public string AcceleratorKey { get; internal set; }
            public string AccessKey { get; internal set; }
            public string FrameworkId { get; internal set; }
            public string ItemStatus { get; internal set; }
            public string ItemType { get; internal set; }
            public int ProcessId { get; internal set; }
            public int NativeWindowHandle { get; internal set; }
        }
    }
}
