// Stand-in for the host modeller's interop: one environment, with its menu bar and panel bar.
namespace Inventor
{
    public class Environment
    {
        internal Environment(string displayName, string internalName)
        {
            DisplayName = displayName;
            InternalName = internalName;
            DefaultMenuBar = new CommandBar(displayName, internalName + ":MenuBar");
        }

        public string DisplayName { get; private set; }
        public string InternalName { get; private set; }
        public CommandBar DefaultMenuBar { get; private set; }
        public PanelBar PanelBar { get; } = new PanelBar();
    }
}
