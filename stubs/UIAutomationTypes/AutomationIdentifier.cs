// Stand-in for System.Windows.Automation.AutomationIdentifier (UI Automation, Windows only).
namespace System.Windows.Automation
{
    public class AutomationIdentifier
    {
        internal AutomationIdentifier(int id, string programmaticName)
        {
            Id = id;
            ProgrammaticName = programmaticName;
        }

        public int Id { get; private set; }

        public string ProgrammaticName { get; private set; }
    }
}
