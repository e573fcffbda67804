// Stand-in for System.Windows.Automation.AutomationPattern (UI Automation, Windows only).
using System.Collections.Generic;

namespace System.Windows.Automation
{
    public class AutomationPattern : AutomationIdentifier
    {
        private static readonly Dictionary<int, AutomationPattern> _patterns = new Dictionary<int, AutomationPattern>
        {
            { 10000, new AutomationPattern(10000, "InvokePatternIdentifiers.Pattern") },
            { 10002, new AutomationPattern(10002, "ValuePatternIdentifiers.Pattern") },
            { 10005, new AutomationPattern(10005, "ExpandCollapsePatternIdentifiers.Pattern") },
            { 10010, new AutomationPattern(10010, "SelectionItemPatternIdentifiers.Pattern") },
            { 10015, new AutomationPattern(10015, "TogglePatternIdentifiers.Pattern") }
        };

        private AutomationPattern(int id, string programmaticName) : base(id, programmaticName)
        {
        }

        public static AutomationPattern LookupById(int id)
        {
            AutomationPattern pattern;
            return _patterns.TryGetValue(id, out pattern) ? pattern : null;
        }
    }
}
